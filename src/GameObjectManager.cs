/*
 * Keeps a list of state-change listeners, reached through the static getDefault, which returns the
 * instance from the most recent Awake. GameStateManager.setGameState calls notifyGameStateChange,
 * which passes the previous and new state to each listener in the order they registered.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameObjectManager : MonoBehaviour {

    [SerializeField]
    private List<OnGameStateChangeListener> m_gameStateListener;
    private static GameObjectManager sCurrentInstance;

    void Awake()
    {
        sCurrentInstance = this;
        // The list is built in Awake so it is ready before CustomGameObject instances register
        // from their Start methods.
        m_gameStateListener = new List<OnGameStateChangeListener>();
    }
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void addGameObject(CustomGameObject gamO)
    {
        m_gameStateListener.Add(gamO);
        Logger.d("object added : "+gamO.name);
    }
    public void removeGameObject(CustomGameObject gamO)
    {
        // List.Remove removes only the first match, so an object added twice keeps one entry.
        m_gameStateListener.Remove(gamO);
        Logger.d("object removed : "+gamO.name);
    }

    public static GameObjectManager getDefault()
    {
        return sCurrentInstance;
    }

    public void notifyGameStateChange(GameStateManager.GameState previous,GameStateManager.GameState current)
    {
        foreach (OnGameStateChangeListener o in m_gameStateListener)
        {
            o.OnGameStateChange(previous, current);
        }
    }


    public interface OnGameStateChangeListener
    {
        void OnGameStateChange(GameStateManager.GameState previousState, GameStateManager.GameState currentState);
    }
}
