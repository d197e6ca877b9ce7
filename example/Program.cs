using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: loads the menu, then a line at a time presses a button or runs frames with keys
/// held, and prints what the screen would show.
/// </summary>
public static class Program
{
    public const float Frame = 1f / 60f;

    // Each button handler, called on the current scene's script as the UI button wired to it would.
    private static readonly Dictionary<string, Func<bool>> buttons = new Dictionary<string, Func<bool>>
    {
        ["LoadLevel"] = () => Press<MainMenu>(m => m.LoadLevel()),
        ["CreditsButton"] = () => Press<MainMenu>(m => m.CreditsButton()),
        ["ReturnButton"] = () => Press<MainMenu>(m => m.ReturnButton()),
        ["QuitButton"] = () => Press<MainMenu>(m => m.QuitButton()),
        ["ResetLevel"] = () => Press<UIScript>(u => u.ResetLevel()),
        ["LoadMainMenu"] = () => Press<UIScript>(u => u.LoadMainMenu()),
    };

    public static void Main()
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Load(Scenes.MainMenu);
        Console.WriteLine(Screen());
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line.Trim()) ?? Screen());
        }
    }

    /// <summary>Registers the scenes, loads this one and runs its first frame.</summary>
    public static void Load(string scene)
    {
        Scenes.Register();
        SceneManager.LoadSceneAsync(scene);
        Engine.Step(Frame);
    }

    /// <summary>Carries out one line of input; returns the answer when it is no button or key of this scene.</summary>
    public static string Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (buttons.TryGetValue(line, out Func<bool> press))
        {
            // A click happens within a frame.
            if (press())
            {
                Engine.Step(Frame);
                return null;
            }
        }
        else if (words.Length > 0 && float.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)
            && words.Skip(1).All(k => Enum.TryParse(k, out KeyCode _)))
        {
            Run(seconds, words.Skip(1).Select(Enum.Parse<KeyCode>).ToArray());
            return null;
        }
        return $"'{line}' is no button or key of this scene";
    }

    /// <summary>Runs frames of 1/60 s for that long with those keys held.</summary>
    public static void Run(float seconds, params KeyCode[] keys)
    {
        Input.held.Clear();
        Input.held.UnionWith(keys);
        for (int frame = 0; frame < Math.Round(seconds / Frame); frame++)
        {
            Engine.Step(Frame);
        }
        Input.held.Clear();
    }

    public static T Find<T>() => Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

    private static bool Press<T>(Action<T> handler)
    {
        T script = Find<T>();
        if (script == null)
        {
            return false;
        }
        handler(script);
        return true;
    }

    private static string Screen()
    {
        List<GameObject> shown = Engine.objects.Where(o => o.activeSelf).ToList();
        List<string> lines = new List<string>
        {
            "objects: " + string.Join(", ", shown.GroupBy(o => o.name).Select(g => $"{g.Key} x{g.Count()}"))
        };
        GameObject player = GameObject.FindWithTag("Player");
        if (player != null)
        {
            Vector3 at = player.transform.position;
            lines.Add($"player: ({at.x:0.00}, {at.y:0.00}) angle {player.transform.angle:0.0}");
        }
        foreach (Text text in shown.Select(o => o.GetComponent<Text>()).Where(t => t != null))
        {
            lines.Add($"text: \"{text.text}\" size {text.fontSize}");
        }
        return string.Join(Environment.NewLine, lines);
    }
}
