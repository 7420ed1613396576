/*
 * Base class for objects that need to hear game state changes. It registers with
 * GameObjectManager's current instance in Start, unregisters in OnDestroy, and subclasses override
 * OnGameStateChange. A subclass that declares its own Start replaces this one, so it must call
 * register() itself.
 */
using UnityEngine;

public class CustomGameObject : MonoBehaviour, GameObjectManager.OnGameStateChangeListener {
	// Use this for initialization
	void Start () {
        register();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnDestroy()
    {
        unregister();
    }

    protected void register()
    {
        Debug.Log(gameObject.name);
        // If no manager exists yet, the object is not registered and never receives state changes.
        if(GameObjectManager.getDefault()!=null)
        {
            GameObjectManager.getDefault().addGameObject(this);
        }
    }

    private void unregister()
    {
        if (GameObjectManager.getDefault() != null)
        {
            GameObjectManager.getDefault().removeGameObject(this);
        }
    }

    /*
     * Overiddabel
     */ 
    public virtual void OnGameStateChange(GameStateManager.GameState previousState, GameStateManager.GameState currentState)
    {
    }
}
