/*
 * Pulses chromatic aberration on the main camera. Start sets the strength to 30, and each frame it
 * then drops by 50 units per second until it rests at a floor of 1.
 */
using UnityEngine;

public class AberrationEffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
        Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().chromaticAberration = 30f;
    }
	
	// Update is called once per frame
	void Update () {
        Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().chromaticAberration -= 50f * Time.deltaTime;
        // Starting from 30, the floor of 1 is reached after about 0.58 seconds.
        if (Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().chromaticAberration <= 1f)
        {
            Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().chromaticAberration = 1f;
        }
        
    }
}
