using UnityEngine;

public class DestroyAfterTime : MonoBehaviour {

    [SerializeField]
    public float mTimeBeforeDestroy = 5f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Counts down in scaled time, so the lifetime also pauses while timeScale is 0.
        mTimeBeforeDestroy -= Time.deltaTime;
		if(mTimeBeforeDestroy <=0f)
        {
            Destroy(gameObject);
        }
	}
}
