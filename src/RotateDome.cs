using UnityEngine;

public class RotateDome : MonoBehaviour {

    [SerializeField]
    public Vector3 mRotateSpeed = new Vector3(0,1f,0);
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

        // mRotateSpeed is degrees per second on each axis, scaled by frame time.
        transform.Rotate(mRotateSpeed * Time.deltaTime);
	}
}
