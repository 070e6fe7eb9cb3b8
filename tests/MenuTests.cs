/*
 * Drives the main menu and its screens by typed taps and back presses, then checks the printed
 * screen, timings and saved choices. Menu starts fresh in a given culture and waits six seconds,
 * long enough to pass the logo and splash into MenuMemory, so each test begins on the main screen.
 * Main is that screen's buttons line, used to check that a path has come back to it. Tests that
 * call Player.Start instead of FirstStart check what PlayerPrefs carries from one start to the
 * next.
 */
using System;
using Memory;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    const string Main = "buttons: Play, TwoPlayers, Options, Flag\n";

    static string Menu(string culture = "en-US")
    {
        Player.FirstStart(culture);
        return Player.Do("wait 6");
    }

    [Fact]
    public void ScreensGoBackToWhereTheyCameFrom()
    {
        Menu();
        // Both the back key and the Back button must lead from Options to the main buttons.
        Assert.Contains(Main, Player.Do("tap Options", "back"));
        Assert.Contains(Main, Player.Do("tap Options", "tap Back"));

        // the screen fades in on unscaled time and moves the camera to its position
        GameObject spot = new GameObject("Spot");
        spot.transform.position = new Vector3(1, 2, 3);
        Player.Do("tap Options");
        // CameraPosition is set while Options is open and shows its effect the next time Options
        // opens; with scaled time stopped, half a second still brings the fade to alpha 1 and the
        // camera to z 3.
        Player.Find<GenericPanel>("Options").CameraPosition = spot.transform;
        Player.Do("back");
        Time.timeScale = 0;
        Player.Do("tap Options");
        Assert.Equal(1, Player.Find<CanvasGroup>("Options").alpha);
        Assert.Equal(3, Camera.main.transform.position.z);

        // the tutorial is swapped to: it leaves no way back
        Time.timeScale = 1;
        // Back from the tutorial leaves it on screen with only its OK button, whereas back from
        // Options returned to the main screen.
        Assert.Contains("buttons: OK\n", Player.Do("back", "tap Play", "tap HowToPlay", "back"));
    }

    [Fact]
    public void LeavingAsksFirst()
    {
        // quit records Application.quitting so that the test can tell an answer of No, or a back
        // press, from a real quit; the finally block removes the handler so it does not outlive
        // the test.
        bool quit = false;
        Action quitting = () => quit = true;
        Application.quitting += quitting;
        try
        {
            Menu("pt-PT");
            // In Portuguese, back on the main screen asks before leaving, showing the question
            // over the menu captions with SIM and NÃO.
            string ask = Player.Do("back");
            Assert.Contains("texts: Tens a certeza de que queres sair? | JOGAR | DOIS JOGADORES | OPÇÕES | Novidade:", ask);
            Assert.Contains("| SIM | NÃO\n", ask);
            Assert.Contains(Main, Player.Do("tap No"));
            // Two backs open the question and close it again, so back while asking works as No.
            Assert.DoesNotContain("sair?", Player.Do("back", "back"));
            // Exit in Options opens the same question, and back there returns to the Options
            // buttons, not the main screen.
            Assert.Contains("buttons: Music, Sound, Exit, Back\n", Player.Do("tap Options", "tap Exit", "back"));
            // A further back from Options leaves without asking.
            Assert.DoesNotContain("sair?", Player.Do("back"));
            Assert.False(quit);
            // Yes is the only answer that raises quitting, and the Options screen is still printed
            // in the same call.
            Assert.Contains("buttons: Music, Sound, Exit, Back\n", Player.Do("tap Options", "tap Exit", "tap Yes"));
            Assert.True(quit);
        }
        finally
        {
            Application.quitting -= quitting;
        }
    }

    [Fact]
    public void OptionsToggleMusicAndSoundUntilTheNextStart()
    {
        Menu();
        // Both toggles start on; tapping them switches both images and sets the music source and
        // AudioListener.volume to 0, while the menu music keeps playing.
        Assert.Contains("images: music_on, sound_on\n", Player.Do("tap Options"));
        string off = Player.Do("tap Music", "tap Sound");
        Assert.Contains("images: music_off, sound_off\nbuttons: Music, Sound, Exit, Back\nmusic: Menu theme (volume 0)\n", off);
        Assert.Equal(0, AudioListener.volume);

        // After a restart both stay off; with Music and then Sound tapped back on, the music plays
        // at volume 1 and the listener returns to 1.
        Player.Start("en-US");
        Assert.Contains("music: Menu theme (volume 0)\n", Player.Do("wait 6"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("images: music_on, sound_off\n", Player.Do("tap Options", "tap Music"));
        Assert.Contains("music: Menu theme (volume 1)\n", Player.Do("tap Sound"));
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void DifficultyAndTimeLimitAreChosen()
    {
        Menu("de-DE");
        // In German, the difficulty screen opens with the time limit off and Beginner chosen;
        // Expert and Intermediate map to Difficulty.Hard and Difficulty.Medium.
        Assert.Contains("ZEITLIMIT | AUS | SPIELEN | SPIELANLEITUNG | ZURÜCK\nimages: time_off\n", Player.Do("tap Play"));
        Assert.Equal("Beginner", DifficultyScreen.DifficultyLvl.name);
        Player.Do("tap Expert");
        Assert.Equal(Difficulty.Hard, DifficultyScreen.DifficultyLvl.difficulty);
        Player.Do("tap Intermediate");
        Assert.Equal(Difficulty.Medium, DifficultyScreen.DifficultyLvl.difficulty);
        // TimeLimit turns the caption to AN and the image to time_on, and the next start still
        // shows it on, so the choice is saved.
        Assert.Contains("ZEITLIMIT | AN | SPIELEN | SPIELANLEITUNG | ZURÜCK\nimages: time_on\n", Player.Do("tap TimeLimit"));

        Player.Start("de-DE");
        Assert.Contains("ZEITLIMIT | AN |", Player.Do("wait 6", "tap Play"));
    }

    [Fact]
    public void PlayGoesThroughTheTutorialOnceThenStraightToTheGame()
    {
        Menu();
        // The first Play, here for two players on Expert with a limit, goes through the tutorial
        // text and its OK, then Loading, and after a second the game's first text names mode,
        // level and limit.
        Player.Do("tap TwoPlayers", "tap Expert", "tap TimeLimit");
        Assert.Contains("texts: Turn over two cards at a time and find all the pairs. | OK\n", Player.Do("tap Play"));
        Assert.Contains("texts: Loading... | Turn over", Player.Do("tap OK"));
        Assert.Contains("[MemoryGame]\ntexts: Multi / Expert / time limit ON |", Player.Do("wait 1"));

        // A later start skips the tutorial, and Play goes straight to Loading; toggling the saved
        // ON limit gives OFF, and the mode is Single because TwoPlayers was not tapped this time.
        Player.Start("en-US");
        Assert.Contains("texts: Loading... | BEGINNER", Player.Do("wait 6", "tap Play", "tap Beginner", "tap TimeLimit", "tap Play"));
        Assert.Contains("[MemoryGame]\ntexts: Single / Beginner / time limit OFF |", Player.Do("wait 1"));

        Player.Start("en-US");
        // HowToPlay still opens the tutorial, and its OK then returns to the difficulty buttons
        // instead of loading the game.
        Assert.Contains("buttons: OK\n", Player.Do("wait 6", "tap Play", "tap HowToPlay"));
        Assert.Contains("buttons: Beginner, Intermediate, Expert, TimeLimit, Play, HowToPlay, Back\n", Player.Do("tap OK"));
    }

    [Fact]
    public void NewsLineScrollsWhenItDoesNotFit()
    {
        Menu();
        // Counting from the menu's start, the line is still at 0 after 1.5 s, a little along after
        // 2.5 s, back at 0 after 11.5 s and moving again after 14 s.
        ScrollRect line = Player.Find<ScrollRect>("News");
        Player.Do("wait 1.5");
        Assert.Equal(0, line.horizontalNormalizedPosition);
        Player.Do("wait 1");
        Assert.InRange(line.horizontalNormalizedPosition, 0.01f, 0.1f);
        Player.Do("wait 9");
        Assert.Equal(0, line.horizontalNormalizedPosition);
        Player.Do("wait 2.5");
        Assert.True(line.horizontalNormalizedPosition > 0);

        SELVOVAN_ScrollText news = Player.Find<SELVOVAN_ScrollText>("News");
        // Show swaps the text and direction, then calls OnChaned so that the scroller takes the
        // new content.
        void Show(string text, bool vertical)
        {
            Player.Find<Text>("NewsText").text = text;
            news.horizontal = !vertical;
            news.vertical = vertical;
            news.OnChaned();
        }
        // At speed 500 the three-line text scrolls vertically from 1, goes partway by 2.5 s and is
        // back at 1 after 7.8 s.
        news.speed = 500;
        Show("one\ntwo\nthree", true);
        Player.Do("wait 1.5");
        Assert.Equal(1, line.verticalNormalizedPosition);
        Player.Do("wait 1");
        Assert.InRange(line.verticalNormalizedPosition, 0.1f, 0.9f);
        Player.Do("wait 5.3");
        Assert.Equal(1, line.verticalNormalizedPosition);

        // A short text that fits is not scrolled, so after 5 s it is still at 0.
        Show("Hi", false);
        Player.Do("wait 5");
        Assert.Equal(0, line.horizontalNormalizedPosition);
    }
}
