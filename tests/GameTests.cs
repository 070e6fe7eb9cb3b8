/*
 * Plays the game scene and the sound, loading and quality code through Player and Host, then
 * checks the printed screen, PlayerPrefs and engine statics. Most tests begin with
 * Player.FirstStart, which wipes PlayerPrefs and DifficultyScreen.DifficultyLvl before restarting
 * the host, so no test depends on what another saved. Game is the shared setup for tests on the
 * game scene. Log captures what an action writes to Console.Error, the player's log, so a test can
 * check a reported failure.
 */
using System;
using System.IO;
using Memory;
using UnityEngine;
using Xunit;

public class GameTests
{
    /// <summary>
    /// Starts fresh and jumps straight to MemoryGame, then runs 0.1 seconds, five frames of
    /// Host.Step 0.02, so the scene's start-up code has run before the test taps anything.
    /// </summary>
    static string Game()
    {
        Player.FirstStart("en-US");
        Application.LoadLevel("MemoryGame");
        return Player.Do("wait 0.1");
    }

    /// <summary>Runs the action and returns what it wrote to the player's log.</summary>
    static string Log(Action action)
    {
        // The current error writer is kept so that the finally block can restore it even when the
        // action throws; without that, later tests would keep writing into this StringWriter.
        TextWriter log = Console.Error;
        StringWriter written = new StringWriter();
        Console.SetError(written);
        try
        {
            action();
        }
        finally
        {
            Console.SetError(log);
        }
        return written.ToString();
    }

    [Fact]
    public void ScoresShowWhatIsSavedAndGoBackToZeroOnQuit()
    {
        Player.FirstStart("en-US");
        // Score1 and Score2 are set before the scene loads, so the texts 3 and 5 on screen can
        // only come from PlayerPrefs.
        PlayerPrefs.SetInt("Score1", 3);
        PlayerPrefs.SetInt("Score2", 5);
        Application.LoadLevel("MemoryGame");
        Assert.Contains(" | 3 | 5 | ", Player.Do("wait 0.1"));
        // After quit, both scores show 0, and Score2 reads 0 rather than the -1 default, so
        // quitting writes zeros instead of deleting the keys.
        Player.Do("quit");
        Assert.Contains(" | 0 | 0 | ", Host.Screen());
        Assert.Equal(0, PlayerPrefs.GetInt("Score2", -1));
    }

    [Fact]
    public void PauseStopsScaledTimeWhileItsPanelIsOpen()
    {
        Game();
        // Pause must show a RESUME caption and stop scaled time, and the panel's CanvasGroup alpha
        // of 1 checks that the panel is fully visible, not just active.
        Assert.Contains("| RESUME |", Player.Do("tap Pause"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Player.Find<CanvasGroup>("PausePanel").alpha);
        Assert.DoesNotContain("RESUME", Player.Do("tap Resume"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void BottomBarButtonsRunTheCallbacksTheGameSet()
    {
        Game();
        // The first bottom-bar button is first driven with the callbacks the game gave it, which
        // must not throw, before the test replaces them.
        BtnBottomInfo button = Player.Find<BottomBarUI>("BottomBar").btns[0];
        Player.Do("tap BtnA");
        button.OnBtnDownCallback();
        button.OnBtnUp();

        // a panel switched off and on again leaves one listener
        button.gameObject.SetActive(false);
        button.gameObject.SetActive(true);
        // calls collects each callback in turn; a click listener added twice would give click
        // click down up, so the exact string checks both the order and the single listener.
        string calls = "";
        button.data.SetCallbackOnClick(() => calls += "click ");
        button.data.SetCallbackOnDown(() => calls += "down ");
        button.data.SetOnBtnUpCallback(() => calls += "up");
        Player.Do("tap BtnA");
        button.OnBtnDownCallback();
        button.OnBtnUp();
        Assert.Equal("click down up", calls);

        // Giving the first button the second button's data changes its look: the last texts and
        // both images then follow the second button, with icon_B shown twice.
        button.m_ChangeBtnApperance(Player.Find<BottomBarUI>("BottomBar").btns[1].data);
        Assert.Contains("| TID_BACK | BACK | MENU\nimages: icon_B, icon_B\n", Host.Screen());
    }

    [Fact]
    public void MenuButtonOpensTheMenuAndAMissingSceneIsReported()
    {
        Game();
        GameObject broken = new GameObject("Broken");
        // A PlayScene added in code asks for MainMenu, a name the host cannot load, so the failure
        // goes to the log and the active scene stays MemoryGame.
        string log = Log(() => broken.AddComponent<PlayScene>().Play());
        Assert.Contains("Scene 'MainMenu' couldn't be loaded", log);
        Assert.StartsWith("[MemoryGame]", Player.Do("wait 0.1"));
        // The scene's Menu button does reach MenuMemory, whose captions begin with PLAY and TWO
        // PLAYERS.
        Assert.Contains("[MenuMemory]\ntexts: PLAY | TWO PLAYERS", Player.Do("tap Menu"));
    }

    [Fact]
    public void ResultSoundsPlayThroughTheFirstPlaySounds()
    {
        Player.FirstStart("en-US");
        PlaySounds.PlayResultSound(true);
        Assert.EndsWith("sound: win\n", Host.Screen());
        // second == null holds because adding a second PlaySounds gets rid of its GameObject, and
        // the lose sound still plays through the first.
        GameObject second = new GameObject("Second");
        second.AddComponent<PlaySounds>();
        Assert.True(second == null);
        PlaySounds.PlayResultSound(false);
        Assert.EndsWith("sound: lose\n", Host.Screen());
    }

    [Fact]
    public void MusicPlaysWrapsAroundAndIsReplacedByASecondManager()
    {
        Player.FirstStart("en-US");
        // From clip 1, Game theme, two NextClip calls reach Menu theme, and one PreviousClip goes
        // back to Bonus round, the clip just before it.
        AudioManager.PlayMusic(1);
        Assert.Contains("music: Game theme", Host.Screen());
        AudioManager.NextClip();
        AudioManager.NextClip();
        Assert.Equal("Menu theme", AudioManager.GetTitle());
        AudioManager.PreviousClip();
        Assert.Contains("music: Bonus round", Host.Screen());
        // Thirty random picks never choose Menu theme; thirty tries make a chance pass unlikely,
        // though not impossible.
        for (int i = 0; i < 30; i++)
        {
            AudioManager.PlayMusicRandom();
            Assert.NotEqual("Menu theme", AudioManager.GetTitle());
        }

        AudioSource first = Player.Find<AudioSource>("AudioManager");
        GameObject second = new GameObject("Second");
        // The second GameObject stays inactive until its fields are set, so the manager's enable
        // code runs with musicSource, UISource and Clips in place; after activation the first
        // manager's AudioSource is gone and clip 0 is the second's only clip.
        second.SetActive(false);
        AudioManager manager = second.AddComponent<AudioManager>();
        manager.musicSource = second.AddComponent<AudioSource>();
        manager.UISource = second.AddComponent<AudioSource>();
        manager.Clips = new[] { new AudioManager.MusicClip { title = "Other", clip = new AudioClip { name = "other" } } };
        second.SetActive(true);
        Assert.True(first == null);
        AudioManager.PlayMusic(0);
        Assert.Contains("music: other", Host.Screen());

        // With no manager left after Engine.Reset, GetTitle gives NO MUSIC instead of throwing.
        Engine.Reset();
        Assert.Equal("NO MUSIC", AudioManager.GetTitle());
    }

    [Fact]
    public void LoadingOpensTheGameOrTheMenuWithItsMusic()
    {
        Player.FirstStart("en-US");
        // With no GameMode saved, LoadGameplay mutes the listener at once and asks for
        // LudoClassic, which the host cannot load, so the screen stays on Loading, the failure is
        // logged and Game theme plays.
        Loading.LoadGameplay();
        Assert.Equal(0, AudioListener.volume);
        string log = Log(() => Assert.StartsWith("[Loading]", Player.Do("wait 0.1")));
        Assert.Contains("Scene 'LudoClassic' couldn't be loaded", log);
        Assert.Contains("music: Game theme", Host.Screen());

        // With GameMode set to MemoryGame the load succeeds, no menu music comes along, and the
        // listener ends at the 0.5 from SetSoundVolume instead of the 0 that loading set.
        PlayerPrefs.SetString("GameMode", "MemoryGame");
        AudioManager.SetSoundVolume(0.5f);
        Loading.LoadGameplay();
        string game = Player.Do("wait 0.1");
        Assert.StartsWith("[MemoryGame]", game);
        Assert.DoesNotContain("music: Menu theme", game);
        Assert.Equal(0.5f, AudioListener.volume);

        // LoadMenu asks for Menu, another name the host cannot load, while Menu theme plays.
        Loading.LoadMenu();
        log = Log(() => Player.Do("wait 0.1"));
        Assert.Contains("Scene 'Menu' couldn't be loaded", log);
        Assert.Contains("music: Menu theme", Host.Screen());
    }

    [Fact]
    public void QualityIsLowOnSmallScreensAndSmallMemory()
    {
        // Screen.currentResolution and SystemInfo.systemMemorySize are static, so the finally
        // block restores 1920 and 4096 for later tests even when an assertion fails.
        try
        {
            Player.FirstStart("en-US");
            // At 1920 wide with 4096 memory the start picks quality level 4; a width of 480 or
            // memory of 512, each on its own, drops the next start to 0.
            Assert.Equal(4, QualitySettings.GetQualityLevel());
            UnityEngine.Screen.currentResolution.width = 480;
            Player.Start("en-US");
            Assert.Equal(0, QualitySettings.GetQualityLevel());
            UnityEngine.Screen.currentResolution.width = 1920;
            SystemInfo.systemMemorySize = 512;
            Player.Start("en-US");
            Assert.Equal(0, QualitySettings.GetQualityLevel());
        }
        finally
        {
            UnityEngine.Screen.currentResolution.width = 1920;
            SystemInfo.systemMemorySize = 4096;
        }
    }
}
