using UnityEngine;

public class CustomTransform : MonoBehaviour {

    [SerializeField]
    private Transform mPlateform;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Copies only the platform's yaw; pitch and roll are zeroed, so this object turns with the
        // platform but stays level.
        Vector3 angles = mPlateform.transform.rotation.eulerAngles;
        angles.x = 0;
        angles.z = 0;
        transform.rotation = Quaternion.Euler(angles);
	}
}
