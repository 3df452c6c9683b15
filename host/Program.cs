// The Unity player's stand-in: loads scene 0 (or the scene named by the argument), runs frames and
// turns typed commands into touches: click NAME, hold NAME, release NAME, wait SECONDS, show.
using System;
using System.Globalization;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // Parsing and the 0.00 and 0.0 formats in Show then use '.' as the decimal point, whatever
        // the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        // The optional first argument is a scene number; a non-numeric one makes int.Parse throw
        // before any frame runs.
        Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        // Commands run until input ends, so a piped file of commands plays through and the program
        // exits.
        while ((line = Console.ReadLine()) != null)
            Command(line);
    }

    public static void Start(int scene)
    {
        // Reset first so a second Start drops every object of the earlier run, DontDestroyOnLoad
        // ones included; Build must be set before the load calls it.
        Engine.Reset();
        Engine.Build = Scenes.Build;
        SceneManager.LoadScene(scene);
        Frame();
    }

    /// <summary>One frame, and one more after each scene load so the new scene has started.</summary>
    static void Frame()
    {
        // Step keeps returning true while frames end in a load, so a scene that loads another in
        // its first frame keeps the loop going.
        while (Engine.Step()) { }
    }

    public static void Command(string line)
    {
        // At most two parts, so a name may hold spaces: "click Main Camera" looks up "Main
        // Camera". An empty line leaves words[0] empty and prints the help.
        var words = line.Trim().Split(' ', 2);
        string name = words.Length > 1 ? words[1] : "";
        // Find sees only active objects, so a hidden or unknown name gives null; click, hold and
        // release then just run a frame.
        var target = GameObject.Find(name);
        switch (words[0])
        {
            case "click":
                var button = target?.GetComponent<Button>();
                if (button != null && button.interactable)
                    button.onClick.Invoke();
                Frame();
                break;
            case "hold":
            case "release":
                if (target != null && Scenes.Touch.TryGetValue(name, out var touch))
                    (words[0] == "hold" ? touch.down : touch.up)();
                Frame();
                break;
            case "wait":
                // Frames to run are seconds over deltaTime, rounded: if deltaTime were 0.02, "wait
                // 1.5" runs 75 frames; zero or negative seconds run none.
                for (int i = (int)Math.Round(double.Parse(name, CultureInfo.InvariantCulture) / Time.deltaTime); i > 0; i--)
                    Frame();
                break;
            case "show":
                Show();
                break;
            default:
                Console.WriteLine("commands: click NAME, hold NAME, release NAME, wait SECONDS, show");
                break;
        }
    }

    /// <summary>Prints each active object's text, button, image, muted audio and visible renderer.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + Scenes.Current);
        foreach (var g in UnityEngine.Object.FindObjectsOfType<GameObject>())
        {
            var tmp = g.GetComponent<TMP_Text>();
            // An enabled TMP_Text wins; otherwise a TextMesh is tried, and null from both prints
            // no text line.
            string text = tmp != null && tmp.enabled ? tmp.text : g.GetComponent<TextMesh>()?.text;
            if (text != null)
                Console.WriteLine($"{g.name}: \"{text}\"");
            var image = g.GetComponent<Image>();
            string sprite = image?.sprite != null ? " " + image.sprite.name : "";
            var button = g.GetComponent<Button>();
            // An object with both a Button and an Image prints only the button line.
            if (button != null)
                Console.WriteLine($"{g.name} [{(button.interactable ? "enabled" : "disabled")}]{sprite}");
            else if (image != null)
                Console.WriteLine($"{g.name} fill {image.fillAmount:0.00}{sprite}");
            if (g.GetComponent<AudioSource>()?.mute == true)
                Console.WriteLine(g.name + " muted");
            if (g.GetComponent<Renderer>()?.isVisible == true)
                Console.WriteLine($"{g.name} at ({g.transform.position.x:0.0}, {g.transform.position.y:0.0})");
        }
    }
}
