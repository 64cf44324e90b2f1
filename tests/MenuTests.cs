/*
 * Tests for the main menu, which the Game constructor has already opened with empty PlayerPrefs.
 * They check the menu music and panels, the campaign entry, and the 1 vs 1 entry with its lock: no
 * saved bestscore, or a bestscore of 0, keeps it locked, while 12.5 or 40 opens it. They also
 * check the exit, about, settings and leaderboard panels and the language flags.
 */
using UnityEngine;
using Xunit;

// FirstScene, the main menu: jobs 1-7.
public class MenuTests : Game
{
    [Fact]
    public void OpeningTheMenuPlaysItsMusicThroughTheMenuScenesOnly()
    {
        // The menu music keeps playing into Settings, but stops once the campaign button reaches
        // IntroScene.
        Assert.Equal(new[] { "Menu music" }, Sounds());
        Assert.True(Shown("FB") && Shown("RateUs") && Shown("Adsetus"));
        Assert.False(Shown("About Us") || Shown("Loading") || Shown("Records"));
        Assert.Equal("Campaign not complete", Pic("1 vs 1"));
        Tap("SettingsBtn");
        Assert.Equal(new[] { "Menu music" }, Sounds());
        Tap("backBtn", "ArcadeBtn");
        Assert.Equal("IntroScene", Scene);
        Assert.Empty(Sounds());
    }

    [Fact]
    public void ACompleteCampaignUnlocksThePictureAndSoundOffSilencesTheMenu()
    {
        // A saved best score of 12.5 unlocks the 1 vs 1 picture, and with SoundOFFON set to OFF
        // the menu starts silent.
        Restart(("bestscore", 12.5f), ("SoundOFFON", "OFF"));
        Assert.Equal("1 vs 1", Pic("1 vs 1"));
        Assert.Empty(Sounds());
    }

    [Fact]
    public void CampaignGoesToTheIntroFirstThenToTheMap()
    {
        Tap("ArcadeBtn");
        Assert.Equal("IntroScene", Scene);
        Assert.Equal("Arcade", PlayerPrefs.GetString("ArcadeOrNormal"));
        // The first campaign entry prints ad shown and saves the mode as Arcade. Once ArcadeChosen
        // is 1, the same button goes straight to the map.
        Assert.Contains("ad shown", Printed);
        Restart(("ArcadeChosen", 1));
        Tap("ArcadeBtn");
        Assert.Equal("ArcadeScene", Scene);
    }

    [Fact]
    public void OneVsOneIsLockedUntilACampaignIsComplete()
    {
        Tap("OneVsOneBTN");
        Assert.Equal("FirstScene", Scene);
        Assert.Equal("Campaign not complete", Pic("1 vs 1"));
        Assert.True(Shown("Campaign text"));
        // The locked message hides itself within five seconds.
        Wait(5f);
        Assert.False(Shown("Campaign text"));
        // A bestscore of 0 keeps 1 vs 1 locked, just like having no saved score.
        Restart(("bestscore", 0f));
        Tap("OneVsOneBTN");
        Assert.True(Shown("Campaign text"));
        Restart(("bestscore", 40f));
        Tap("OneVsOneBTN");
        Assert.Equal("ChooseACharacter", Scene);
        Assert.Equal("Normal", PlayerPrefs.GetString("ArcadeOrNormal"));
    }

    [Fact]
    public void ExitAsksFirst()
    {
        Tap("exitBtn");
        Assert.True(Shown("Exit?"));
        Tap("NoExitBtn");
        Assert.False(Shown("Exit?"));
        Tap("exitBtn", "YesExitBtn");
        // Yes reaches Application.Quit, which the stub records in Engine.quit.
        Assert.True(Engine.quit);
    }

    [Fact]
    public void AboutUsAndSettingsOpen()
    {
        Tap("AboutUsBtn");
        Assert.Equal("AboutUs", Scene);
        Tap("backBtn", "SettingsBtn");
        Assert.Equal("Settings", Scene);
    }

    [Fact]
    public void LeaderboardsPanelOpensAndCloses()
    {
        Tap("openLeaderAchiev");
        Assert.True(Shown("Leaderboards and achievements"));
        Tap("closeLeaderAchiev");
        Assert.False(Shown("Leaderboards and achievements"));
    }

    [Fact]
    public void LanguageFlagsSaveAndSwap()
    {
        Tap("setLang 1");
        Assert.Equal(1, PlayerPrefs.GetInt("lang"));
        // Each flag tap saves its index as lang. The chosen flag then refuses taps until the other
        // flag is chosen.
        Assert.Equal("USA flag is not interactable", Engine.Tap("setLang 1"));
        Tap("setLang 0");
        Assert.Equal(0, PlayerPrefs.GetInt("lang"));
        Assert.Equal("Japanese flag is not interactable", Engine.Tap("setLang 0"));
        Assert.Null(Engine.Tap("setLang 1"));
    }
}
