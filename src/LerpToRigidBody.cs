using UnityEngine;

public class LerpToRigidBody : MonoBehaviour {

    public float mLerpSpeed;
    public Transform mTargetTransform;
    public Rigidbody mBody;

    public Vector3 mOffset;


    // Use this for initialization
    void Start () {
        mBody = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void FixedUpdate()
    {
        // MovePosition in FixedUpdate moves the body toward the target minus mOffset through
        // physics; deltaTime here is the fixed step.
        mBody.MovePosition(Vector3.Lerp(transform.position, mTargetTransform.position- mOffset, mLerpSpeed * Time.deltaTime));
    }
}
