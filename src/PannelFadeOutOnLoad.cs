/*
 * Shows a full-screen image on Awake and holds it for one second. Alpha then falls by 0.75 per
 * second, and at zero the object is deactivated. Starting from alpha 1, the fade takes about 1.33
 * s, so the panel is gone about 2.33 s after load.
 */
using UnityEngine;
using UnityEngine.UI;

public class PannelFadeOutOnLoad : MonoBehaviour {

    private int mSceneIndex;

    private float mSpeed = .75f;
    private float mDelayFade = 1f;

	// Use this for initialization
	void Awake () {
        GetComponent<Image>().enabled = true;
	}

    void Start()
    {

    }
	
	// Update is called once per frame
	void Update () {


        mDelayFade -= Time.deltaTime;
        if (mDelayFade <= 0)
        {
            Color clr = GetComponent<Image>().color;
            clr.a -= mSpeed * Time.deltaTime;
            if(clr.a <= 0f)
            {
                clr.a = 0f;
                GetComponent<Image>().color = clr;
                gameObject.SetActive(false);
            }
            GetComponent<Image>().color = clr;
        }
	}
}
