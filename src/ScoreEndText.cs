using UnityEngine;
using UnityEngine.UI;

public class ScoreEndText : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Rewritten every frame so it follows Totem.sBlocsDropped as it changes.
        GetComponent<Text>().text = "Used box count : " + Totem.sBlocsDropped;
	}
}
