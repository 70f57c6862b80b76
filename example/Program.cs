using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part: loads a level (1 by default, or the one named on the command line),
/// then runs 60 frames a second from the commands read on standard input.
/// </summary>
public static class Program
{
    private const string Usage = "commands: click X Y | hold X Y S | key K S | wait S | look (X, Y in pixels from the bottom left; S in seconds)";

    public static void Main(string[] args)
    {
        Scenes.Register();
        Application.LoadLevel(args.Length > 0 ? int.Parse(args[0]) : 1);
        Engine.Frame();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Execute(line);
        }
    }

    public static void Execute(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        try
        {
            switch (w.Length > 0 ? w[0] : "")
            {
                case "click": Press(Number(w[1]), Number(w[2]), 0f); break;
                case "hold": Press(Number(w[1]), Number(w[2]), Number(w[3])); break;
                case "key":
                    KeyCode key = Enum.Parse<KeyCode>(w[1], true);
                    Input.keysHeld.Add(key);
                    Engine.Run(Number(w[2]));
                    Input.keysHeld.Remove(key);
                    Engine.Frame();
                    break;
                case "wait": Engine.Run(Number(w[1])); break;
                case "look": Look(); break;
                case "": break;
                default: Console.WriteLine(Usage); break;
            }
        }
        catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
        {
            Console.WriteLine(Usage);
        }
    }

    private static float Number(string text)
    {
        return float.Parse(text, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Presses the button at a pixel, keeps it down for the given seconds (one frame at least), then releases it.
    /// </summary>
    private static void Press(float x, float y, float seconds)
    {
        Input.mousePosition = new Vector3(x, y, 0f);
        Input.mouseHeld = true;
        Engine.Frame();
        Engine.Run(seconds - Engine.frameTime);
        Input.mouseHeld = false;
        Engine.Frame();
    }

    /// <summary>
    /// Each object with its world and pixel position, texts, shown sprite, animation and timer, then the buttons.
    /// </summary>
    private static void Look()
    {
        Camera camera = Camera.main;
        Console.WriteLine("camera at " + camera.transform.position);
        foreach (GameObject go in Engine.objects)
        {
            Vector3 p = go.transform.position, px = camera.WorldToScreenPoint(p);
            string line = string.Format(CultureInfo.InvariantCulture, "{0} at {1} pixel ({2:0}, {3:0})", go.name, p, px.x, px.y);
            TextMesh mesh = go.GetComponent<TextMesh>();
            if (mesh != null) line += string.Format(CultureInfo.InvariantCulture, " text \"{0}\" alpha {1:0.00}", mesh.text, mesh.color.a);
            Text text = go.GetComponent<Text>();
            if (text != null) line += " text \"" + text.text + "\"";
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.enabled) line += " sprite " + sprite.sprite.name;
            SkeletonAnimation skeleton = go.GetComponent<SkeletonAnimation>();
            if (skeleton != null) line += " animation " + skeleton.AnimationName;
            Wife wife = go.GetComponent<Wife>();
            if (wife != null) line += string.Format(CultureInfo.InvariantCulture, " timer {0:0.00}", wife.GetTimer());
            Console.WriteLine(line);
        }
        if (GUI.drawnButtons.Any()) Console.WriteLine("buttons: " + string.Join(", ", GUI.drawnButtons));
    }
}
