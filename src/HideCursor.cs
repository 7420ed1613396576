using UnityEngine;

public class HideCursor : MonoBehaviour {
	// Use this for initialization
    void OnLevelWasLoaded(int Level)
    {
        // Fully qualified because the project defines its own Cursor class.
        UnityEngine.Cursor.visible = false;
    }
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
