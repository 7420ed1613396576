using UnityEngine;

/// <summary>
/// A box: carried by the hand, dropped onto the platform, frozen by its first collision; a frozen
/// box in the win zone wins the level.
/// </summary>
public class Totem : MonoBehaviour
{
    public static int sBlocsDropped;

    public bool mFreezed;

    public void Grab(Transform hand)
    {
        GetComponent<Rigidbody>().isKinematic = true;
        transform.SetParent(hand);
        transform.localPosition = Vector3.zero;
    }

    public void Drop(Transform plateform)
    {
        transform.SetParent(plateform);
        GetComponent<Rigidbody>().isKinematic = false;
        sBlocsDropped++;
    }

    void OnCollisionEnter()
    {
        // Only a dropped box that has not frozen yet moves with physics.
        Rigidbody body = GetComponent<Rigidbody>();
        if (!body.isKinematic)
        {
            body.isKinematic = true;
            mFreezed = true;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (mFreezed && other.CompareTag("winZone")
            && GameStateManager.getInstance().getGameState() != GameStateManager.GameState.WIN)
        {
            GameStateManager.getInstance().setGameState(GameStateManager.GameState.WIN);
        }
    }
}
