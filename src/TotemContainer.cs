/*
 * Registers itself as INSTANCE on Awake; GrabTotem returns a new copy of the template Totem.
 */
using UnityEngine;

public class TotemContainer : MonoBehaviour
{
    public static TotemContainer INSTANCE;

    [SerializeField]
    private Totem mTotemPrefab;

    void Awake()
    {
        INSTANCE = this;
    }

    public Totem GrabTotem()
    {
        return Instantiate(mTotemPrefab);
    }
}
