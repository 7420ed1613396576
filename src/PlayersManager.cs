using UnityEngine;

/// <summary>
/// Names the pad of each player; axis and button names are this prefix plus a suffix such as "HR".
/// </summary>
public class PlayersManager : MonoBehaviour
{
    public static PlayersManager INSTANCE;

    public string mPlateformPlayerStr = "p2";
    public string mTotemsPlayerStr = "p1";

    void Awake()
    {
        INSTANCE = this;
    }
}
