/*
 * Places a UI marker inside a square UI region to show how far mTransform's up vector leans, and
 * places a bonus marker at a random spot in the same region. Both turn a value in [-1, 1] into an
 * anchor in [0, 1] with (v + 1) / 2. anchorMin and anchorMax are set to the same value so each
 * marker sits at a single point.
 */
using UnityEngine;

public class AngleToCircle : MonoBehaviour {

    [SerializeField]
	public Transform mTransform;
    [SerializeField]
    public RectTransform mUiTransform;
    public float mXValue;
    public float mYValue;
    public float mBaseMaxValue;

    [SerializeField]
    private Vector2 mBonusPos;
    [SerializeField]
    private RectTransform mBonusUITransform;

    private float mBonusAngle;
    private float mBonusDist;
    
	// Use this for initialization
	void Start () {
        GenerateBonusPos();
	}
	
	// Update is called once per frame
	void Update () {
		// Dividing by mBaseMaxValue means a lean equal to it reaches the edge. For example, up.x
		// 0.5 with a base of 0.5 gives 1, which becomes anchor 1.
		mXValue = mTransform.up.x/mBaseMaxValue;
		mYValue = mTransform.up.z/mBaseMaxValue;

        float newX = (mXValue+1)/2;
        float newY = (mYValue + 1) / 2;
        mUiTransform.anchorMax = new Vector2(newX,newY);
        mUiTransform.anchorMin = new Vector2(newX, newY);
    }


    public void GenerateBonusPos()
    {
        // The angle stays in the first quarter turn, so cos and sin are never negative and the
        // bonus always lands at anchors of 0.5 or more on both axes.
        mBonusAngle = Random.Range(0, Mathf.PI * .5f); 
        mBonusDist = Random.Range(0, 1f);
        mBonusUITransform.anchorMax = new Vector2((Mathf.Cos(mBonusAngle) * mBonusDist + 1) / 2, (Mathf.Sin(mBonusAngle) * mBonusDist + 1) / 2);
        mBonusUITransform.anchorMin = new Vector2((Mathf.Cos(mBonusAngle) * mBonusDist + 1) / 2, (Mathf.Sin(mBonusAngle) * mBonusDist + 1) / 2);
    }
}
