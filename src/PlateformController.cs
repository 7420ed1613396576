/*
 * Tilts the platform through its Rigidbody using the "p2" right stick. Each physics step caps the
 * angular velocity on x and z, zeroes spin around y, eases toward a target velocity set by the
 * stick while there is input, and removes yaw from the rotation. It stops at WIN through both the
 * listener override and the guards at the top of Update and FixedUpdate.
 */
using UnityEngine;

public class PlateformController : CustomGameObject
{

    private Rigidbody mBody;
    [SerializeField]
    public float mMaxRotationAngle;

    private float mRotLimitUp;
    private float mRotLimitDown;
    [SerializeField]
    public float mMaxAngularVelocity;
    [SerializeField]
    public float mLerpSpeed;
    [SerializeField]
    public float mForce = 80;
    // Use this for initialization
    void Start()
    {
        register();
        mBody = GetComponent<Rigidbody>();
        // Keeps the angle within 0 to 170 degrees. Update then writes it in Euler form, where
        // tilting the other way wraps around 360; for example, 30 gives limits of 30 and 330.
        if(mMaxRotationAngle > 170f)
        {
            mMaxRotationAngle = 170f;
        }else if(mMaxRotationAngle <0f)
        {
            mMaxRotationAngle = 0f;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if(GameStateManager.getInstance().getGameState() == GameStateManager.GameState.WIN)
        {
            return;
        }
        mRotLimitUp = mMaxRotationAngle;
        mRotLimitDown = 360f - mMaxRotationAngle;
    }

    void FixedUpdate()
    {
        if (GameStateManager.getInstance().getGameState() == GameStateManager.GameState.WIN)
        {
            return;
        }


		// Each axis is scaled by mForce and the frame time. With full stick, a force of 80 and a
		// 0.02 s step, this gives 1.6, so the target velocity is 1.6 times mMaxAngularVelocity.
		float LR = Input.GetAxis ("p2HR") * mForce  * Time.deltaTime  ;
		float UD = -Input.GetAxis ("p2VR") * mForce  * Time.deltaTime;




		Vector3 curAngularVelocity = mBody.angularVelocity;


		// Stick up and down drives pitch around x, and left and right drives roll around z with
		// the sign flipped.
		Vector3 dessiredAngularVelocity = new Vector3 (mMaxAngularVelocity * UD, 0, mMaxAngularVelocity * (-LR));
        Vector3 curRotAngles = transform.localRotation.eulerAngles;

        if (curAngularVelocity.x > mMaxAngularVelocity)
        {
            curAngularVelocity.x = mMaxAngularVelocity;
        }else if(curAngularVelocity.x < -mMaxAngularVelocity)
        {
            curAngularVelocity.x = -mMaxAngularVelocity;
        }
        curAngularVelocity.y = 0;
        if (curAngularVelocity.z > mMaxAngularVelocity)
        {
            curAngularVelocity.z = mMaxAngularVelocity;
        }else if(curAngularVelocity.z < -mMaxAngularVelocity)
        {
            curAngularVelocity.z = -mMaxAngularVelocity;
        }


		// Without stick input, the clamped current velocity is kept as it is, and this code adds
		// no braking.
		if (LR != 0f || UD != 0f) {
			curAngularVelocity = Vector3.Lerp (curAngularVelocity, dessiredAngularVelocity, mLerpSpeed * Time.deltaTime);
		}
		
		// The rotation is rebuilt from x and z only, so any yaw picked up is removed on every
		// step.
		Vector3 newRotAngles = new Vector3 (curRotAngles.x, 0, curRotAngles.z);
		transform.localRotation = Quaternion.Euler (newRotAngles);

        mBody.angularVelocity = curAngularVelocity;
    }

    /*
     * Overriden methodes
     */
    public override void OnGameStateChange(GameStateManager.GameState previousState, GameStateManager.GameState currentState)
    {
        // Disabling the component stops Update and FixedUpdate after a win.
        if (currentState == GameStateManager.GameState.WIN)
        {
            enabled = false;
        }
    }

}
