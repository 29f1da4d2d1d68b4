using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host, in Unity's place: registers a builder for each scene, loads the first one and turns
/// input lines into the events that Unity's input and UI systems would deliver, one frame each.
/// </summary>
public static class Host
{
    public const float FrameTime = 1f / 60;

    public static void Start(int buildIndex)
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.SceneLoaded -= Announce;
        SceneManager.SceneLoaded += Announce;
        SceneManager.LoadScene(buildIndex);
        Frame();
    }

    static void Announce(int buildIndex) => Console.WriteLine("Scene " + buildIndex + " loaded");

    /// <summary>Runs the frames of the given number of seconds of game time.</summary>
    public static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / FrameTime) && !Engine.QuitRequested; i++) Frame();
    }

    static void Frame() => Engine.Step(FrameTime);

    /// <summary>The click line that each Button's onClick calls, as the scene file wires it.</summary>
    static readonly Dictionary<string, Button> Buttons = new Dictionary<string, Button>();

    /// <summary>Wires a button to a click line: while the button is off, as in Unity, the line does nothing.</summary>
    public static void OnClick(GameObject button, string line) => Buttons[line] = button.GetComponent<Button>();

    /// <summary>One input line: an event, then the frame that it happens in.</summary>
    public static void Handle(string line)
    {
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0].StartsWith("#")) return;
        switch (words[0])
        {
            case "wait":
                Run(Number(words[1]));
                return;
            case "key":
                Input.Press(Key(words[1]));
                Frame();
                Input.Release(Key(words[1]));
                break;
            case "hold":
                Input.Press(Key(words[1]));
                break;
            case "release":
                Input.Release(Key(words[1]));
                break;
            case "mouse":
                Vector3 world = new Vector3(Number(words[1]), Number(words[2]));
                Input.mousePosition = Camera.main != null ? Camera.main.WorldToScreenPoint(world) : world;
                break;
            case "move":
                GameObject player = GameObject.FindWithTag("Player");
                player?.SendMessage("OnMovement", new InputValue(new Vector2(Number(words[1]), Number(words[2]))), SendMessageOptions.DontRequireReceiver);
                break;
            default:
                Click(words[0], words.Skip(1).ToArray());
                break;
        }
        Frame();
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static KeyCode Key(string name) => Enum.Parse<KeyCode>(name, true);

    // Object.Method [arg]: a button's click, calling the public handler on the named object.
    static void Click(string target, string[] args)
    {
        string line = string.Join(" ", args.Prepend(target));
        int dot = target.LastIndexOf('.');
        GameObject go = dot > 0 ? GameObject.Find(target.Substring(0, dot)) : null;
        string name = target.Substring(dot + 1);
        foreach (MonoBehaviour b in go?.GetComponents<MonoBehaviour>() ?? new MonoBehaviour[0])
        {
            MethodInfo method = b.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
            if (method == null) continue;
            if (Buttons.TryGetValue(line, out Button button) && button != null && !(button.interactable && button.gameObject.activeInHierarchy))
            {
                Console.Error.WriteLine(button.name + " is off: " + line);
                return;
            }
            object[] values = method.GetParameters().Select((p, i) => Convert.ChangeType(args[i], p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
            try { method.Invoke(b, values); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            return;
        }
        Console.Error.WriteLine("Nothing answers " + target);
    }
}
