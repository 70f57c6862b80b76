using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads a level of the host afresh and runs the host's commands on it, returning what the game logged.
/// </summary>
public abstract class GameTest
{
    /// <summary>Clicks that walk the player into the kitchen's portal, or the bathroom's.</summary>
    protected const string ToBathroom = "click 1270 100", ToKitchen = "click 10 100";

    private readonly StringWriter m_log = new StringWriter();

    protected GameTest(int level)
    {
        Scenes.Register();
        AutoFade fade = UnityEngine.Object.FindObjectOfType<AutoFade>();
        if (fade != null) UnityEngine.Object.Destroy(fade.gameObject);
        Console.SetOut(m_log);
        Application.LoadLevel(level);
        Engine.Frame();
    }

    /// <summary>"@Name" in a command stands for the pixel of the object so named.</summary>
    protected string Run(params string[] commands)
    {
        int start = Logged.Length;
        foreach (string command in commands)
        {
            Program.Execute(Regex.Replace(command, @"@(\w+)", m =>
            {
                Vector3 p = Camera.main.WorldToScreenPoint(Find(m.Groups[1].Value).transform.position);
                return string.Format(CultureInfo.InvariantCulture, "{0} {1}", p.x, p.y);
            }));
        }
        return Logged.Substring(start);
    }

    /// <summary>All the game logged since the level was loaded.</summary>
    protected string Logged
    {
        get { return m_log.ToString(); }
    }

    /// <summary>Walks to the fridge and takes its food with a long press.</summary>
    protected void TakeFood()
    {
        Run("click @Fridge", "wait 4", "hold @Fridge 1");
    }

    protected static GameObject Find(string name)
    {
        return Engine.objects.First(go => go.name == name);
    }

    protected static int Count(string log, string line)
    {
        return log.Split('\n').Count(l => l.Trim() == line);
    }
}
