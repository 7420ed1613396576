using UnityEngine;

public class ScaleDown : MonoBehaviour {

    [SerializeField]
    public Vector3 mScaleSpeed = new Vector3(3,3,3);
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Shrinks at mScaleSpeed per second; once any axis goes negative, the whole scale snaps to
        // zero so it never flips.
        transform.localScale -= mScaleSpeed * Time.deltaTime;
        if(transform.localScale.x <0f || transform.localScale.y<0f || transform.localScale.z < 0f)
        {
            transform.localScale = new Vector3(0, 0, 0);
        }
    }
}
