/*
 * Tilts the platform by easing transform.up toward a direction built from the platform player's
 * left stick. After a win it levels the platform and then keeps spinning it around y at 20 degrees
 * per second.
 */
using UnityEngine;

public class PlateformControllerNoPhysics: MonoBehaviour {

	private Rigidbody mBody;

	public float mAngularFactor;
	// The the angular force at which the object is rotated.

	public float mLerpSpeed;

	
	// Use this for initialization
	void Start () {
	}


	void FixedUpdate () {

        if (GameStateManager.getInstance().getGameState() == GameStateManager.GameState.WIN)
        {
            // Eases back toward world up until within 0.002, then snaps to it exactly, so the
            // leveling ends at a fully flat rotation.
            if (Vector3.Distance(transform.up, Vector3.up) > 0.002f)
            {
                transform.up= Vector3.Lerp(transform.up, Vector3.up, mLerpSpeed * Time.fixedDeltaTime);
                if (Vector3.Distance(transform.up, Vector3.up) <= 0.002f)
                {
                    transform.up = Vector3.up;
                }
            }
            transform.Rotate(0f, 20f*Time.fixedDeltaTime, 0f);
            return;
        }

		float LR = Input.GetAxis (PlayersManager.INSTANCE.mPlateformPlayerStr +"H") *mAngularFactor;
		float UD = -Input.GetAxis (PlayersManager.INSTANCE.mPlateformPlayerStr+"V") *mAngularFactor;
        
		// The target up is (LR, 1, UD) normalized, and mAngularFactor sets the maximum tilt. For
		// example, full right stick with a factor of 1 gives about (0.707, 0.707, 0), a 45 degree
		// lean.
		Vector3 desiredUp = new Vector3 (LR, 1f, UD).normalized;

		transform.up = Vector3.Lerp (transform.up, desiredUp, mLerpSpeed * Time.fixedDeltaTime);
        
    }
}
