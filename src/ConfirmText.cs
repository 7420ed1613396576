/*
 * Floating text that jumps by mStartOffset, glides toward a point mPosOffset away, fades out once
 * it is close, and then destroys its object.
 */
using UnityEngine;

public class ConfirmText : MonoBehaviour {

    public TextMesh mText;
    public Vector3 mStartOffset;
    public Vector3 mPosOffset;
    public float mPosLerpSpeed;
    public float mFadeSpeed;

    private Vector3 mDestPos;
    private float mStartSqrsDist;

    // Use this for initialization
    void Start () {
        mText = GetComponent<TextMesh>();
        transform.position += mStartOffset;
        mDestPos = mPosOffset+ transform.position;
        // This squared start distance is the reference for when the fade begins.
        mStartSqrsDist = Vector3.SqrMagnitude(mDestPos - transform.position);
    }
	
	// Update is called once per frame
	void Update () {
        
        transform.position = Vector3.Lerp(transform.position, mDestPos, mPosLerpSpeed*Time.deltaTime);
        float curDist = Vector3.SqrMagnitude(mDestPos - transform.position);
        // A tenth of the squared distance equals about 32% of the real distance, since the square
        // root of 0.1 is about 0.316. The fade starts once the text is that close.
        if (curDist <= mStartSqrsDist/10)
        {
            
            Color color = mText.color;
            // The eased fade slows as alpha nears zero, so below 0.1 a linear 0.5-per-second drop
            // finishes the job. At 0.01 or less the object is destroyed.
            if (color.a > 0.1f)
            {
                color.a = Mathf.Lerp(color.a, 0f, mFadeSpeed* Time.deltaTime);
            }
            else
            {
                color.a -= 0.5f * Time.deltaTime;
            }
            if (color.a <= 0.01f)
            {
                color.a = 0f;
                Destroy(gameObject);
            }
            mText.color = color;
        }
	}
}
