/*
 * Forwards a message to Debug.Log through d, its one method.
 */
using UnityEngine;

public static class Logger
{
    public static void d(string message)
    {
        Debug.Log(message);
    }
}
