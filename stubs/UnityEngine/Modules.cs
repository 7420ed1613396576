// Stand-in for the Unity engine's input, time, log, camera, rendering, sound, UI and scene modules,
// not the engine: only the members the game calls, plus the host's calls to hold input
// (Input.Hold) and list the scenes of the build settings (SceneManager.SetScenes).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>
        /// This is a fixed 0.02 every frame, equal to fixedDeltaTime; in Unity, deltaTime varies
        /// with the real frame time.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float fixedDeltaTime => 0.02f;
    }

    // A device stand-in: the host holds named values; a button is held while its value is not 0.
    public static class Input
    {
        private static Dictionary<string, float> sHeld = new Dictionary<string, float>();
        private static Dictionary<string, float> sLastFrame = new Dictionary<string, float>();

        public static void Hold(Dictionary<string, float> values) => sHeld = new Dictionary<string, float>(values);

        internal static void EndFrame() => sLastFrame = sHeld;

        /// <summary>
        /// An unknown name gives 0 here, while Unity throws ArgumentException for an axis or button
        /// that is not set up. Values are also returned exactly as held, with no smoothing.
        /// </summary>
        public static float GetAxis(string name) => sHeld.GetValueOrDefault(name);
        public static bool GetButton(string name) => GetAxis(name) != 0;
        public static bool GetButtonDown(string name) => GetButton(name) && sLastFrame.GetValueOrDefault(name) == 0;
        public static bool GetButtonUp(string name) => !GetButton(name) && sLastFrame.GetValueOrDefault(name) != 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public class Camera : Behaviour
    {
        public static Camera main => Engine.All<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> mOffsets = new Dictionary<string, Vector2>();
        private readonly Dictionary<string, Vector2> mScales = new Dictionary<string, Vector2>();

        public Vector2 GetTextureOffset(string name) => mOffsets.GetValueOrDefault(name);
        public void SetTextureOffset(string name, Vector2 value) => mOffsets[name] = value;
        public Vector2 GetTextureScale(string name) => mScales.GetValueOrDefault(name, new Vector2(1, 1));
        public void SetTextureScale(string name, Vector2 value) => mScales[name] = value;
    }

    public class TextMesh : Component
    {
        public string text;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying never turns false again, unlike Unity, where it ends when the clip finishes.
        /// </summary>
        public void Play() => isPlaying = true;
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text;
        public Color color = new Color(0, 0, 0, 1);
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        private static List<Action> sScenes = new List<Action>();
        private static int sActive, sPending = -1;

        public static void SetScenes(params Action[] builders) => sScenes = builders.ToList();

        public static int sceneCountInBuildSettings => sScenes.Count;

        public static Scene GetActiveScene() => new Scene { buildIndex = sActive };

        // During a frame the load waits for the frame's end.
        public static void LoadScene(int index)
        {
            sPending = index;
            if (!Engine.sInFrame)
                LoadPending();
        }

        internal static void LoadPending()
        {
            if (sPending < 0)
                return;
            sActive = sPending;
            sPending = -1;
            Engine.Clear();
            sScenes[sActive]();
            foreach (MonoBehaviour b in Engine.All<MonoBehaviour>())
                if (b.enabled)
                    Engine.Send(b, "OnLevelWasLoaded", sActive);
        }
    }
}

namespace UnityStandardAssets.ImageEffects
{
    public class VignetteAndChromaticAberration : UnityEngine.MonoBehaviour
    {
        public float chromaticAberration;
    }
}
