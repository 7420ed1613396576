/*
 * Holds the current game state, reached through getInstance. setGameState notifies listeners and
 * then stores the new state. On WIN it shows the win screen and plays a sound. After that,
 * pressing "p0START" loads the next scene in build order through PannelLoadScene, wrapping back to
 * scene 0 after the last one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStateManager : MonoBehaviour
{
    public enum GameState
    {
        RUNNING,
        PAUSE,
        GAME_OVER,
        WIN,
    }

    private static GameStateManager sInstance;

    private GameState mPreviousGameState;
    private GameState mCurrentGameState;

    public GameObject mWinScreen;

    void Awake()
    {
        sInstance = this;
    }

    // Use this for initialization
    void Start()
    {
        // The state starts as RUNNING, the first enum value, so this branch runs only if
        // setGameState(WIN) was called before Start.
        if(mCurrentGameState == GameState.WIN)
        {
            mWinScreen.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (mCurrentGameState == GameState.WIN && Input.GetButtonDown("p0START"))
        {
            gotoNextLevel();
        }
    }

    public static GameStateManager getInstance()
    {
        return sInstance;
    }

    public void setGameState(GameState state)
    {
        // Listeners are notified before the fields change, so getGameState still returns the old
        // state while they run.
        GameObjectManager.getDefault().notifyGameStateChange(mCurrentGameState,state);
        mPreviousGameState = mCurrentGameState;
        mCurrentGameState = state;

        if (mCurrentGameState == GameState.WIN)
        {
            mWinScreen.SetActive(true);
            GetComponent<AudioSource>().Play();
        }
    }



    private void gotoNextLevel()
    {
        int index = SceneManager.GetActiveScene().buildIndex;
        int max = SceneManager.sceneCountInBuildSettings ;
        Debug.Log("index "+index+"   count "+max+"   "+SceneManager.sceneCountInBuildSettings);
        // For example, with 5 scenes, index 3 passes the check (3 ≤ 3) and loads scene 4, while
        // index 4 fails it and loads scene 0.
        if(index<= max-2)
        {
            PannelLoadScene.INSTANCE.StartLoadScene(index + 1);
        }
        else
        {
            PannelLoadScene.INSTANCE.StartLoadScene(0);
        }
    }

    public GameState getGameState()
    {
        return mCurrentGameState;
    }



}
