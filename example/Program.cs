// The start: does the engine's part for the game's scripts. It registers the scenes, loads
// `loading` and plays the player's actions read from standard input, one a line (README.md).
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Start();
        Play(Console.In);
    }

    /// <summary>Loads `loading` and lets it go on to the game.</summary>
    public static void Start()
    {
        Scenes.Register();
        SceneManager.LoadScene("loading");
        Wait(0.1f);
    }

    /// <summary>Plays the actions until the input ends or the game quits.</summary>
    public static void Play(TextReader actions)
    {
        string line;
        while (!Host.quit && (line = actions.ReadLine()) != null)
            Act(line.Trim());
    }

    static void Act(string line)
    {
        string[] words = line.Split(' ');
        switch (words[0])
        {
            case "":
                return;
            case "hold":
                Input.fire1 = 1;
                return;
            case "release":
                Input.fire1 = 0;
                return;
            case "wait":
                Wait(Number(words[1]));
                return;
            case "mouse":
                Input.mousePosition = new Vector3(Number(words[1]), Number(words[2]), 0);
                return;
            case "screen":
                foreach (GameObject root in Host.Roots())
                    Show(root.transform, "");
                return;
        }
        Tap(line);
    }

    /// <summary>
    /// OBJECT:METHOD sends METHOD to the object; OBJECT:CLASS.METHOD calls it on that component
    /// alone, as a button wired to one component does. The tap's frame then runs.
    /// </summary>
    static void Tap(string line)
    {
        int colon = line.LastIndexOf(':');
        GameObject target = colon > 0 ? GameObject.Find(line.Substring(0, colon)) : null;
        string[] method = line.Substring(colon + 1).Split('.');
        Component component = method.Length == 2 ? target?.GetComponent(method[0]) : null;
        if (target == null || method.Length == 2 && component == null)
        {
            Console.WriteLine("nothing to tap: " + line);
            return;
        }
        if (component != null)
            Host.Send(component, method[1]);
        else
            target.SendMessage(method[0]);
        Host.Frame();
    }

    static void Wait(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds * Host.FramesPerSecond); frame++)
            Host.Frame();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>What the screen shows: each active object by its path, with its text where it has one.</summary>
    static void Show(Transform shown, string path)
    {
        if (!shown.gameObject.activeInHierarchy)
            return;
        path += shown.gameObject.name;
        Text text = shown.GetComponent<Text>();
        Console.WriteLine(text == null ? path : path + ": " + text.text);
        foreach (Transform child in shown)
            Show(child, path + "/");
    }
}
