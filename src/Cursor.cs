/*
 * The totem player's hand. It moves within a local box and runs a small state machine: touching a
 * "grabZone" trigger moves EMPTY to CAN_GRAB, pressing BR grabs a totem and moves to MOVE_TOTEM,
 * and releasing BR calls DropTotem and returns to EMPTY. At WIN it enables the dome rotation and
 * eases toward mTransformEndLevel. It registers as a state listener in its own Start.
 */
using UnityEngine;

public class Cursor : CustomGameObject
{
    public static Cursor INSTANCE;

    [SerializeField]
    private Vector3 mSpeed = new Vector3(1f, 1f, 1f);

    [SerializeField]
    private Totem mCurentTotem;
    [SerializeField]
    private Transform mHandTransform;
    [SerializeField]
    private Transform mPateformTransform;
    [SerializeField]
    private Vector3 mMoveAreaLimiterMax = new Vector3(4.5f, 10f, 4.5f);
    [SerializeField]
    private Vector3 mMoveAreaLimiterMin = new Vector3(-4.5f, -1f, -4.5f);

    [SerializeField]
    private CursorState mState = CursorState.EMPTY;
    public string mXstr;
	public string mXstr2;
    public string mYstr;
    public string mZstr;


    [SerializeField]
    private Transform mTransformEndLevel;
    [SerializeField]
    private RotateDome mEndRotate;

    [SerializeField]
    private float LerpToEndPosSpeed = 1f;

	/// <summary>
	/// Both fields count frames, so the cooldown length depends on frame rate rather than on
	/// seconds.
	/// </summary>
	private int mFramesBetweneGrab = 3;
	private int mFrameBeforeNextGrab = 3;

    void Awake()
    {
        INSTANCE = this;
        
    }

    // Use this for initialization
    void Start()
    {
        register();
        mState = CursorState.EMPTY;
    }

    // Update is called once per frame
    void Update()
    {

        if(GameStateManager.getInstance().getGameState() == GameStateManager.GameState.WIN)
        {
            mEndRotate.enabled = true;
            transform.position = Vector3.Lerp(transform.position, mTransformEndLevel.position, LerpToEndPosSpeed * Time.deltaTime);
            return;
        }


        Move();

		switch (mState)
		{
		case CursorState.CAN_GRAB:
			// A grab is only allowed when no totem is held or the held one is frozen. The counter
			// goes down on each such frame and is reset to 3 after a drop, so a grab can only
			// happen on the fourth qualifying frame or later, once the counter is below zero.
			if(mCurentTotem==null || mCurentTotem.mFreezed)
			{
				mFrameBeforeNextGrab--;

                if(Input.GetButtonDown(PlayersManager.INSTANCE.mTotemsPlayerStr+"Y"))
				{
                    // The Y button snaps the hand back to local (0, 3, 0).
                    transform.localPosition = new Vector3(0,3f,0);
				}

				if (mFrameBeforeNextGrab<0 && Input.GetButton (PlayersManager.INSTANCE.mTotemsPlayerStr+"BR")) {
                        GetComponent<AudioSource>().Play();
                        // This relies on GrabTotem returning a totem, because the result is used
                        // right away without a null check.
                        mCurentTotem = TotemContainer.INSTANCE.GrabTotem ();
					mCurentTotem.Grab (mHandTransform);
					mState = CursorState.MOVE_TOTEM;
				}
			}
			break;
		case CursorState.MOVE_TOTEM:
                // After a drop the state is EMPTY. If the hand is still inside a grab zone,
                // OnTriggerStay moves it back to CAN_GRAB.
                if (Input.GetButtonUp(PlayersManager.INSTANCE.mTotemsPlayerStr + "BR")) {
					DropTotem ();
					mFrameBeforeNextGrab = mFramesBetweneGrab;
				}
			break;
		}
    }

	/// <summary>
	/// Public so other code can force a drop. It needs a totem in mCurentTotem.
	/// </summary>
	public void DropTotem(){
		mCurentTotem.Drop (mPateformTransform);
		mState = CursorState.EMPTY;
	}

    private void Move()
    {
        Vector3 pos = transform.localPosition;
        pos.z -= Input.GetAxis(PlayersManager.INSTANCE.mTotemsPlayerStr + mZstr) * Time.deltaTime *mSpeed.z;
        pos.y -= Input.GetAxis(PlayersManager.INSTANCE.mTotemsPlayerStr + mYstr) * Time.deltaTime * mSpeed.y;
       
	
		float X = Input.GetAxis (PlayersManager.INSTANCE.mTotemsPlayerStr + mXstr);
		float X2 = Input.GetAxis (PlayersManager.INSTANCE.mTotemsPlayerStr + mXstr2);

		// The two X axes are not added together; the one with the larger magnitude wins. For
		// example, with X = 0.3 and X2 = -0.8, the hand moves by -0.8.
		if (Mathf.Abs (X) > Mathf.Abs (X2)) {
			pos.x += X * Time.deltaTime * mSpeed.x;
		} else {
			pos.x += X2 * Time.deltaTime * mSpeed.x;
		}

		// The hand position is clamped on each axis to the mMoveAreaLimiter box, in local space.
		if (pos.x > mMoveAreaLimiterMax.x) {
            pos.x = mMoveAreaLimiterMax.x;
        }
		if (pos.x < mMoveAreaLimiterMin.x) {
            pos.x = mMoveAreaLimiterMin.x;
        }
		if (pos.y > mMoveAreaLimiterMax.y) {
            pos.y = mMoveAreaLimiterMax.y;
        }
		if (pos.y < mMoveAreaLimiterMin.y) {
            pos.y = mMoveAreaLimiterMin.y;
        }
		if (pos.z > mMoveAreaLimiterMax.z) {
            pos.z = mMoveAreaLimiterMax.z;
        }
		if (pos.z < mMoveAreaLimiterMin.z) {
            pos.z = mMoveAreaLimiterMin.z;
        }
        transform.localPosition = pos;
    }

    void OnTriggerEnter(Collider other)
    {
		Logger.d ("enter trigger");
        // Entering or staying in the zone only upgrades EMPTY, and leaving only downgrades
        // CAN_GRAB. Leaving the zone while carrying a totem keeps MOVE_TOTEM.
        if ((other.CompareTag("grabZone") && mState == CursorState.EMPTY))
        {
            mState = CursorState.CAN_GRAB;
        }
    }
    void OnTriggerStay(Collider other)
    {
        if ((other.CompareTag("grabZone")) && mState == CursorState.EMPTY)
        {
            mState = CursorState.CAN_GRAB;
        }
    }
    void OnTriggerExit(Collider other)
    {
        if ((other.CompareTag("grabZone")) && mState == CursorState.CAN_GRAB)
        {
            mState = CursorState.EMPTY;
        }
    }

    /*
     * Overrides
     */

    public override void OnGameStateChange(GameStateManager.GameState previousState, GameStateManager.GameState currentState)
    {
        // Cursor stays enabled at WIN: Update glides the hand to its end point and turns the dome.
    }
}
