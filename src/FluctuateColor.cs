/*
 * Pulses the alpha of a UI Text between mLimits.x and mLimits.y at mSpeed per second, reversing
 * direction at each bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class FluctuateColor : MonoBehaviour {

    public Color mStartColor;
    [SerializeField]
    public float mSpeed;
    private bool mGoUp;
    [SerializeField]
    public Vector2 mLimits = new Vector2(.25f,1f);
	// Use this for initialization
	void Start () {
        mStartColor =  GetComponent<Text>().color;
        Color newClr = GetComponent<Text>().color ;
        // Start clamps the starting alpha into the range and sets the direction. An alpha already
        // inside the range leaves mGoUp false, so the text fades down first. For example, a
        // starting alpha of 0.2 becomes 0.25 and starts rising.
        if (newClr.a <= mLimits.x)
        {
            newClr.a = mLimits.x;
            mGoUp = true;
        }
        if (newClr.a >= mLimits.y)
        {
            newClr.a = mLimits.y;
            mGoUp = false;
        }
        GetComponent<Text>().color = newClr;
    }
	
	// Update is called once per frame
	void Update () {
		if(!mGoUp)
        {
            Color newClr = GetComponent<Text>().color;
            // For example, with a speed of 0.5 and limits of 0.25 and 1, each one-way swing takes
            // 1.5 s.
            newClr.a -= Time.deltaTime * mSpeed;
            if (newClr.a <= mLimits.x)
            {
                newClr.a = mLimits.x;
                mGoUp = true;
            }
            GetComponent<Text>().color = newClr;
        }
		else
        {
            Color newClr = GetComponent<Text>().color;
            newClr.a += Time.deltaTime * mSpeed;
            if(newClr.a >= mLimits.y)
            {
                newClr.a = mLimits.y;
                mGoUp = false;
            }
            GetComponent<Text>().color = newClr;
        }
	}
}
