/*
 * Checks start-up: the language the first start saves from the device culture and later starts
 * keep, the timing of the logo fade and splash before the menu, the capitals in captions, and the
 * flag button's cycle through the languages. Each test restarts through Player, which sets
 * CultureInfo.CurrentCulture before the host runs, and FirstStart wipes PlayerPrefs so the device
 * language is read again.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstStartSavesTheSystemLanguageAndLaterStartsKeepIt()
    {
        Player.FirstStart("de-DE");
        Assert.Equal(1, UserSettings.GetCurrentLanguage());
        Assert.Equal("Wird geladen...", LanguagePack.GetTranslatedString("TID_LOADING"));

        // A later start on a Japanese device keeps the German saved by the first start.
        Player.Start("ja-JP");
        Assert.Equal("Wird geladen...", LanguagePack.GetTranslatedString("TID_LOADING"));

        // Japanese is not in the table, nor is Japanese-Japan: English is taken
        Player.FirstStart("ja-JP");
        Assert.Equal(0, UserSettings.GetCurrentLanguage());
        Assert.Equal("Loading...", LanguagePack.GetTranslatedString("TID_LOADING"));
        // A key with no entry comes back as the key itself.
        Assert.Equal("TID_MISSING", LanguagePack.GetTranslatedString("TID_MISSING"));

        // a device in Brazil takes Portuguese-Brazil before plain Portuguese
        Player.FirstStart("pt-BR");
        Assert.Equal(6, UserSettings.GetCurrentLanguage());
        Player.FirstStart("pt-PT");
        Assert.Equal(5, UserSettings.GetCurrentLanguage());
    }

    [Fact]
    public void LogoFadesThenSplashShowsLoadingThenMenuOpens()
    {
        // Half a second in, the logo is at alpha 0.26, opaque at 2 s and back near 0.3 at 3.5 s;
        // at 4.5 s the splash shows the French loading text and French art.
        Assert.Contains("images: logo (0.26)\n", Player.FirstStart("fr-FR"));
        Assert.Contains("images: logo\n", Player.Do("wait 1.5"));
        // wait with no seconds fails float.TryParse and falls through to the usage text without
        // running any frames.
        Assert.Equal("commands: tap NAME, back, wait SECONDS, quit\n", Player.Do("wait"));
        Assert.Contains("images: logo (0.3", Player.Do("wait 1.5"));
        string splash = Player.Do("wait 1");
        Assert.Contains("[Splash]\ntexts: Chargement...\nimages: splash_fr\n", splash);
        // The splash still shows at 5.9 s, and the menu is open at 6.1 s.
        Assert.StartsWith("[Splash]", Player.Do("wait 1.4"));
        Assert.Contains("[MenuMemory]\ntexts: JOUER | DEUX JOUEURS | OPTIONS | Nouveau", Player.Do("wait 0.2"));

        Player.FirstStart("es-ES");
        // A Spanish device gets the plain splash art with its own loading text, so not every
        // language has its own splash image.
        Assert.Contains("texts: Cargando...\nimages: splash\n", Player.Do("wait 4"));
    }

    [Fact]
    public void CaptionsShowTheirTextsInCapitalsWhereToUpperIsSet()
    {
        Player.FirstStart("it-IT");
        string menu = Player.Do("wait 6");
        // Italian menu captions come out in capitals, while the news line and the tutorial text
        // keep their case.
        Assert.Contains("texts: GIOCA | DUE GIOCATORI | OPZIONI | Novità: gioca con un amico", menu);
        Assert.Contains("texts: Gira due carte alla volta e trova tutte le coppie. | OK\n", Player.Do("tap Play", "tap HowToPlay"));
    }

    [Fact]
    public void FlagButtonGoesThroughTheLanguagesAndTheNextStartOpensInIt()
    {
        // play holds the PLAY caption of each of the eight languages in the flag's order; eight
        // taps return to English and the ninth lands on German, index 1, which the next start then
        // opens in.
        string[] play = { "PLAY", "SPIELEN", "JUGAR", "GIOCA", "JOUER", "JOGAR", "JOGAR", "OYNA" };
        Player.FirstStart("en-GB");
        Assert.Contains("images: flag_English\n", Player.Do("wait 6"));
        for (int i = 1; i <= 9; i++)
        {
            string screen = Player.Do("tap Flag");
            Assert.Contains("images: flag_" + Scenes.Languages[i % 8] + "\n", screen);
            Assert.Contains("texts: " + play[i % 8] + " | ", screen);
        }
        Assert.Equal(1, UserSettings.GetCurrentLanguage());

        Player.Start("en-GB");
        Assert.Contains("texts: SPIELEN | ZWEI SPIELER | OPTIONEN | Neu:", Player.Do("wait 6"));
    }
}
