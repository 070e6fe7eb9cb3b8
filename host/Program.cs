// The start: a short host that plays Unity's part. It builds the game's scenes (Scenes.cs), runs
// frames at a fixed step, takes typed commands as a player's taps and back key, and prints the screen.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
    /// <summary>
    /// Step is one frame in seconds, and Moment is how long a tap or back runs. For example, 0.5 /
    /// 0.02 gives 25 frames.
    /// </summary>
    public const float Step = 0.02f, Moment = 0.5f;

    public static void Main()
    {
        Console.Write(Start());
        bool quit = false;
        // Whatever calls Application.Quit, whether the quit command or the game's own exit, ends
        // the loop through this flag.
        Application.quitting += () => quit = true;
        string line;
        // ReadLine gives null at the end of input, which also ends the loop.
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Console.Write(Command(line));
        }
        // Quit is called here only when input ran out. Otherwise quitting has already been raised
        // once.
        if (!quit) Application.Quit();
    }

    /// <summary>Starts the application afresh on its first scene and returns the screen.</summary>
    public static string Start()
    {
        // The engine is reset first so each start begins with no objects or scenes left from an
        // earlier start.
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel("Splash");
        return Run(Moment);
    }

    /// <summary>Takes one command (tap NAME, back, wait SECONDS, quit), runs its frames and returns the screen.</summary>
    public static string Command(string line)
    {
        // The limit of 2 keeps the rest of the line as one argument, spaces included.
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "tap":
                // Only an active and enabled button whose name matches exactly can be tapped. The
                // first such button found is taken.
                Button button = Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.isActiveAndEnabled && b.name == arg);
                if (button == null) return "no button " + arg + " on the screen\n";
                try
                {
                    button.onClick.Invoke();
                }
                catch (Exception e)
                {
                    // A throwing click handler is logged and the frames still run, so the screen
                    // after the tap is returned anyway.
                    Debug.LogException(e);
                }
                return Run(Moment);
            case "back":
                // A release of Escape stands for the back key.
                Engine.ReleaseKey(KeyCode.Escape);
                return Run(Moment);
            case "wait":
                // The invariant culture makes "1.5" parse even when the current culture uses a
                // decimal comma.
                if (float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds)) return Run(seconds);
                // A missing or unreadable number runs no frames and gives the usage line.
                goto default;
            case "quit":
                Application.Quit();
                return "";
            default:
                return "commands: tap NAME, back, wait SECONDS, quit\n";
        }
    }

    static string Run(float seconds)
    {
        // The frame count is rounded, so 0.1 / 0.02 gives 5 frames. Under 0.01 seconds, or a
        // negative time, runs none.
        for (int i = 0; i < Math.Round(seconds / Step); i++) Engine.Frame(Step);
        return Screen();
    }

    /// <summary>What the screen shows: the scene, visible texts and images, buttons, music and the last sound.</summary>
    public static string Screen()
    {
        AudioSource[] sources = Object.FindObjectsOfType<AudioSource>();
        // Music is the first playing source. The sound is the last one-shot found across all
        // sources.
        AudioSource music = sources.FirstOrDefault(s => s.isPlaying);
        AudioClip sound = sources.Select(s => s.lastOneShot).LastOrDefault(c => c != null);
        // An image below full alpha shows it with two decimals, as in "logo (0.26)". Empty texts
        // are left out.
        return $"[{Engine.activeScene}]\n"
            + "texts: " + string.Join(" | ", Object.FindObjectsOfType<Text>().Where(Shown).Select(t => t.text).Where(t => t != "")) + "\n"
            + "images: " + string.Join(", ", Object.FindObjectsOfType<Image>().Where(i => Shown(i) && i.sprite != null)
                .Select(i => i.sprite.name + (i.canvasRenderer.GetAlpha() < 1 ? FormattableString.Invariant($" ({i.canvasRenderer.GetAlpha():0.00})") : ""))) + "\n"
            + "buttons: " + string.Join(", ", Object.FindObjectsOfType<Button>().Where(b => b.isActiveAndEnabled).Select(b => b.name)) + "\n"
            + "music: " + (music ? FormattableString.Invariant($"{music.clip.name} (volume {music.volume:0.#})") : "none") + "\n"
            + "sound: " + (sound ? sound.name : "none") + "\n";
    }

    /// <summary>
    /// A graphic at alpha 0 counts as hidden, while a partly faded one still shows.
    /// </summary>
    static bool Shown(Graphic g) => g.isActiveAndEnabled && g.canvasRenderer.GetAlpha() > 0;
}
