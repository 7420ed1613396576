/*
 * Shared helpers for the tests: building and loading a scene, feeding input lines to Program.Step,
 * finding objects and boxes among the active ones, a tolerant vector comparison and a minimal
 * game-state object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
    // The README's input up to the win: three boxes, the third carried higher onto the stack.
    public static readonly string[] ToWin =
    {
        "40 p1H", "10 p1BR", "40 p1H=-1 p1BR", "30",
        "40 p1H", "10 p1BR", "40 p1H=-1 p1BR", "30",
        "40 p1H", "10 p1BR", "40 p1H=-1 p1BR", "20 p1VR=-1 p1BR", "30",
    };

    public static void Scene(Action build)
    {
        // The same build is registered twice, giving a second scene that loading can move to and
        // wrap from.
        SceneManager.SetScenes(build, build);
        SceneManager.LoadScene(0);
    }

    public static string Lines(params string[] lines)
    {
        // Returns only the last line's screen; with no lines it stays null.
        string screen = null;
        foreach (string line in lines)
            screen = Program.Step(line);
        return screen;
    }

    /// <summary>
    /// Last takes the final listed match and throws when none exists.
    /// </summary>
    public static GameObject Find(string name) => Engine.ActiveObjects.Last(o => o.name == name);

    public static List<Totem> Boxes() =>
        Engine.ActiveObjects.Select(o => o.GetComponent<Totem>()).Where(totem => totem != null).ToList();

    public static void Near(Vector3 expected, Vector3 actual) =>
        Assert.True(Vector3.Distance(expected, actual) < 0.01f, $"expected {expected}, got {actual}");

    public static GameStateManager State()
    {
        var state = new GameObject("Game State");
        state.AddComponent<AudioSource>();
        state.AddComponent<GameObjectManager>();
        var manager = state.AddComponent<GameStateManager>();
        manager.mWinScreen = new GameObject("Win Screen");
        return manager;
    }
}
