// The start: does the engine's part for the game's scripts. It builds the scenes (Scenes.cs), runs the
// stand-in's loop and hands a player's typed clicks and keys to the scripts, one command a line.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Engine.Start clears saved ints, input, time and pause, then calls Scenes.Build for the first
    /// scene. The same callback builds every scene that LoadScene asks for later.
    /// </summary>
    public Host(string scene) => Engine.Start(scene, Scenes.Build);

    static void Main(string[] args)
    {
        var host = new Host(args.Length > 0 ? args[0] : "MainMein");
        // Reads until end of input. Only non-empty answers are printed, so a command that succeeds
        // prints nothing.
        for (string line; (line = Console.ReadLine()) != null;)
        {
            string answer = host.Do(line);
            if (answer.Length > 0) Console.WriteLine(answer);
        }
    }

    /// <summary>
    /// Returns an empty string on success and a message otherwise. A command missing its argument,
    /// or a wait whose number doesn't parse, throws inside the switch and ends as unknown command,
    /// e.g. "click" alone or "wait soon".
    /// </summary>
    public string Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return "";
        try
        {
            switch (words[0])
            {
                case "click":
                    var button = Find<Button>(words[1]);
                    // A button that is not interactable gets the same answer as one that isn't
                    // there.
                    if (button == null || !button.interactable) return "no button to press: " + words[1];
                    button.onClick.Invoke();
                    return "";
                case "down":
                case "up":
                    var control = Find<EventTrigger>(words[1]);
                    if (control == null) return "no control: " + words[1];
                    (words[0] == "down" ? control.pointerDown : control.pointerUp).Invoke();
                    return "";
                case "key":
                case "keyup":
                    // Enum.TryParse is case sensitive here and also accepts a plain number such as
                    // "32" as a key.
                    if (!Enum.TryParse(words[1], out KeyCode key)) return "no key: " + words[1];
                    if (words[0] == "key") Input.Press(key); else Input.Release(key);
                    return "";
                case "wait":
                    // Time advances in whole frames of 0.02 s, rounded: "wait 1" runs 50 frames,
                    // "wait 0.005" runs none.
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                    return "";
                case "send":
                    var target = Find<Transform>(words[1]);
                    if (target == null) return "no object: " + words[1];
                    // The optional fourth word is passed as an int when it parses and as a string
                    // otherwise, so "send Race M 7" passes the int 7 and "send Race M x" the
                    // string "x". With only three words the message gets null.
                    object value = words.Length < 4 ? null : int.TryParse(words[3], out int number) ? number : words[3];
                    target.gameObject.SendMessage(words[2], value);
                    return "";
                case "show":
                    return Show();
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
        }
        return "unknown command: " + line;
    }

    // The first active object of that name that has a T.
    static T Find<T>(string name) where T : Component =>
        Engine.Objects().Where(g => g.activeInHierarchy && g.name == name).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c);

    static string Show()
    {
        var screen = new StringBuilder("scene " + Engine.scene);
        foreach (var g in Engine.Objects().Where(g => g.activeInHierarchy))
        {
            screen.Append('\n');
            // Two spaces per ancestor, so a child of a child of a root is indented four spaces.
            for (var t = g.transform.parent; t != null; t = t.parent) screen.Append("  ");
            screen.Append(g.name);
            if (g.GetComponent<Text>() is Text text)
                screen.Append(" \"" + text.text + "\"" + (text.color == Color.white ? "" : " " + text.color));
            if (g.GetComponent<Button>() is Button button && !button.interactable) screen.Append(" (can't press)");
            // Position is printed only for objects with a collider or a rigidbody.
            if (g.GetComponent<Collider>() || g.GetComponent<Rigidbody>()) screen.Append(" at " + g.transform.position);
            if (g.GetComponent<Animator>() is Animator animator)
                screen.Append(string.Concat(animator.parameters.Select(p => " " + p.Key + "=" + p.Value)));
            if (g.GetComponent<AudioSource>() is AudioSource audio)
                screen.Append(" clip " + audio.clip?.name + (audio.loop ? " (loop)" : "") + ", played " + string.Join(" ", audio.played.Select(c => c.name)) + (audio.mute ? ", muted" : ""));
        }
        return screen.ToString();
    }
}
