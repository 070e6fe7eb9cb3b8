using System.Globalization;
using System.Linq;
using Memory;
using UnityEngine;
using Xunit;

// the engine and the game keep static state: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the game through the host, as a player types its commands.</summary>
public static class Player
{
    /// <summary>The first start on a device whose language is the culture's: nothing saved yet.</summary>
    public static string FirstStart(string culture)
    {
        // Saved prefs and the static difficulty choice both outlive Host.Start, so both are
        // cleared.
        PlayerPrefs.DeleteAll();
        DifficultyScreen.DifficultyLvl = null;
        return Start(culture);
    }

    /// <summary>A later start, with what earlier starts saved.</summary>
    public static string Start(string culture)
    {
        // The current culture stands for the device language read on start.
        CultureInfo.CurrentCulture = new CultureInfo(culture);
        return Host.Start();
    }

    /// <summary>Runs the commands and returns the screen after the last.</summary>
    public static string Do(params string[] commands)
    {
        string screen = null;
        // With no commands the result is null.
        foreach (string command in commands) screen = Host.Command(command);
        return screen;
    }

    /// <summary>
    /// First throws when no component has that name.
    /// </summary>
    public static T Find<T>(string name) where T : Component => UnityEngine.Object.FindObjectsOfType<T>().First(c => c.name == name);
}
