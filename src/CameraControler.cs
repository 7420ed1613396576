/*
 * Moves the camera with the platform player's right stick and shoulder buttons, and clamps it
 * inside a box on every frame. After a win it eases toward an end transform instead. Axis and
 * button names are built by prefixing PlayersManager's platform player string, so the same code
 * follows whichever controller holds that role.
 */
using UnityEngine;

public class CameraControler : MonoBehaviour {

    [SerializeField]
    public float mSpeedUp = 5f;
    [SerializeField]
    public float mTranslateSpeed = 5f;
    private float mZBefore;
    public float mZOffset;

    [SerializeField]
    public float mZoomLerpSpeed;

    private bool mZoomedOut;

    
    [SerializeField]
    public Transform mCameraPosAtEnd;
    [SerializeField]
    public float mLerpSpeed= 10f;
    [SerializeField]
    public Vector3 mLimitMin;
    [SerializeField]
    public Vector3 mLimitMax;
	private Vector3 mCameraBasePos;
    public float mCurrentLerpZoom;

    // Use this for initialization
	void Start ()
	{
	    mCameraBasePos = transform.localPosition;
	}

    // Update is called once per frame
    void Update()
    {
        // At WIN the camera skips input and clamping entirely. Each frame the Lerp closes a fixed
        // fraction of the remaining gap: with a speed of 10 and a 0.016 s frame, it covers 16% per
        // frame.
        if (GameStateManager.getInstance().getGameState() == GameStateManager.GameState.WIN)
        {
            transform.position = Vector3.Lerp(transform.position, mCameraPosAtEnd.position, mLerpSpeed * Time.deltaTime);
            return;
        }

        float lerpZoom =0;
        // The vertical axis is negated and moves y, and the horizontal axis moves x. For z, BR
        // pushes positive and BL negative, and BR wins when both are held.
        var verticalSpeed = -Input.GetAxis(PlayersManager.INSTANCE.mPlateformPlayerStr+"VR") * mSpeedUp * Time.deltaTime;
        var horizontalSpeed = Input.GetAxis(PlayersManager.INSTANCE.mPlateformPlayerStr + "HR") * mTranslateSpeed * Time.deltaTime;
        
        if (Input.GetButton(PlayersManager.INSTANCE.mPlateformPlayerStr+"BR"))
        {
            lerpZoom = mZoomLerpSpeed * Time.deltaTime;
        }
        else if (Input.GetButton(PlayersManager.INSTANCE.mPlateformPlayerStr + "BL"))
        {
            lerpZoom = -mZoomLerpSpeed * Time.deltaTime;
        }

        transform.position += new Vector3(horizontalSpeed, verticalSpeed, lerpZoom);

        // Each axis is clamped on its own after the move. If a min is set above its max, the min
        // check runs last and its value wins.
        Vector3 newPos = transform.position;
        //MAX
        if (newPos.x > mLimitMax.x)
            newPos.x = mLimitMax.x;
        if (newPos.y > mLimitMax.y)
            newPos.y = mLimitMax.y;
        if(newPos.z > mLimitMax.z)
            newPos.z = mLimitMax.z;
        //MIN
        if (newPos.x < mLimitMin.x)
            newPos.x = mLimitMin.x;
        if (newPos.y < mLimitMin.y)
            newPos.y = mLimitMin.y;
        if (newPos.z < mLimitMin.z)
            newPos.z = mLimitMin.z;

        transform.position = newPos;
    }

}
