/*
 * Fades to black before a scene change. StartLoadScene stores the build index, enables the image
 * and starts the fade. Update then raises alpha by 0.75 per second and loads the scene once alpha
 * reaches 1. Other code reaches it through the static INSTANCE set in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PannelLoadScene : MonoBehaviour {

    public static PannelLoadScene INSTANCE;
    private int mSceneIndex;
    private bool mStartFade = false;

    private float mSpeed = .75f;

	// Use this for initialization
	void Awake () {
        INSTANCE = this;
	}

    void Start()
    {
    }
	
	// Update is called once per frame
	void Update () {
        if(mStartFade)
        {
            Color clr = GetComponent<Image>().color;
            clr.a += mSpeed * Time.deltaTime;
            if(clr.a >= 1f)
            {
                clr.a = 1f;
                GetComponent<Image>().color = clr;
                SceneManager.LoadScene(mSceneIndex);
            }
            GetComponent<Image>().color = clr;
        }
	}

    public void StartLoadScene(int index)
    {
        mSceneIndex = index;
        mStartFade = true;
        // The image is enabled here so the fade is visible even if it was turned off in the scene.
        GetComponent<Image>().enabled = true;
    }
}
