using UnityEngine;

/// <summary>
/// Holds transforms assigned in the inspector and has no behaviour of its own.
/// </summary>
public class CornerCOntainer : MonoBehaviour {

	public Transform[] mTransforms;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
