using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

/// <summary>
/// The start, doing the engine's part: lists the level twice as the build settings, loads scene 0,
/// then for each line of standard input, "[frames] [name[=value]]...", holds those input values
/// (a bare name is 1, every other name is released) for that many frames and prints the screen.
/// </summary>
public static class Program
{
    private static int sFrame;

    public static void Main()
    {
        SceneManager.SetScenes(Level.Build, Level.Build);
        SceneManager.LoadScene(0);
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(Step(line));
    }

    // Holds one input line's values for its frames, runs them and returns the screen.
    public static string Step(string line)
    {
        int frames = 1;
        var values = new Dictionary<string, float>();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] pair = word.Split('=');
            if (int.TryParse(word, out int count))
                frames = count;
            else
                values[pair[0]] = pair.Length > 1 ? float.Parse(pair[1], CultureInfo.InvariantCulture) : 1f;
        }
        Input.Hold(values);
        Engine.Run(frames);
        sFrame += frames;
        return Screen();
    }

    private static string Screen()
    {
        var screen = new StringBuilder($"scene {SceneManager.GetActiveScene().buildIndex} frame {sFrame}"
            + $" state {GameStateManager.getInstance().getGameState()} pointer {(UnityEngine.Cursor.visible ? "visible" : "hidden")}\n");
        foreach (GameObject o in Engine.ActiveObjects)
        {
            screen.Append($"  {o.name} {o.transform.position} {o.transform.rotation.eulerAngles} {o.transform.localScale}");
            if (o.GetComponent<Text>() is Text text)
                screen.Append($" text \"{text.text}\" alpha {text.color.a:F2}");
            if (o.GetComponent<TextMesh>() is TextMesh mesh)
                screen.Append($" text \"{mesh.text}\" alpha {mesh.color.a:F2}");
            if (o.GetComponent<Image>() is Image image)
                screen.Append($" image {(image.enabled ? "shown" : "hidden")} alpha {image.color.a:F2}");
            if (o.GetComponent<AudioSource>() is AudioSource audio)
                screen.Append(audio.isPlaying ? " sound playing" : " sound silent");
            if (o.GetComponent<VignetteAndChromaticAberration>() is VignetteAndChromaticAberration effect)
                screen.Append($" aberration {effect.chromaticAberration:F2}");
            screen.AppendLine();
        }
        return screen.ToString();
    }
}
