/*
 * Tests for the campaign map. Each test restarts the game with campaign progress saved in
 * PlayerPrefs, taps the campaign button from the menu to reach the map, and checks which fights
 * are unlocked, the arrow, the music, the total time, the scores reported and the scene each tap
 * leads to. Progress is a saved finishing time for each won fight, named as in Scenes.Fights.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// ArcadeScene, the campaign map: jobs 15-20.
public class ArcadeTests : Game
{
    /// <summary>
    /// Saves a time of 10 for each of the first won fights in Scenes.Fights, then marks the
    /// campaign fighter as chosen, so the campaign button skips the intro. For won = 2, FightOne
    /// and FightTwo hold 10 and FightThree is the next fight.
    /// </summary>
    static void OpenMap(int fighter, int won, params (string key, object value)[] prefs)
    {
        // The extra prefs are written first, so the fight times, ArcadeChosen and the fighter
        // written after them replace any of the same keys passed in.
        Restart(prefs.Concat(Scenes.Fights.Take(won).Select(f => (f, (object)10f)))
            .Append(("ArcadeChosen", 1)).Append(("ArcadeFighterChoose", fighter)).ToArray());
        Tap("ArcadeBtn");
    }

    static bool Interactable(string fight) { return GameObject.Find(fight).GetComponent<Button>().IsInteractable(); }

    [Fact]
    public void TheMapShowsTheFighterItsOpponentsAndProgress()
    {
        OpenMap(0, 2);
        Assert.Equal("Petro", Pic("Your fighter"));
        Assert.Equal(new[] { "Volodymyr", "Bilyj", "Dopa", "Vitalii", "Yuri", "Parubok", "Andrii", "Mikheil", "Julia" }, Scenes.Fights.Select(Pic));
        Assert.False(Interactable("FightOne") || Interactable("FightTwo"));
        Assert.True(Interactable("FightThree"));
        // Two won fights at 10 each give the total time of 20.
        Assert.Equal("20", Txt("Total time"));
        Assert.True(Shown("Arrow to FightThree"));
        Assert.False(Shown("Arrow to FightOne") || Shown("Arrow to FightFour"));
        Assert.Equal(new[] { "Campaign music" }, Sounds());
        Assert.True(Shown("Play") && !Shown("Restart"));
    }

    [Fact]
    public void PlayStartsTheNextFight()
    {
        OpenMap(0, 2);
        Tap("PlayArcadeButon");
        Assert.Equal("GameScene", Scene);
        Assert.Equal("FightThree", PlayerPrefs.GetString("FightNumber"));
        // The third fight's opponent is saved as index 11, and that fighter, Dopa, is spawned in
        // the fight.
        Assert.Equal(11, PlayerPrefs.GetInt("ArcadeOponent"));
        Assert.True(Shown("Dopa(Clone)"));
    }

    [Fact]
    public void ATappedFightStartsAgainstTheOpponentOnItsButton()
    {
        OpenMap(0, 0);
        Tap("BtnClick FightOne");
        Assert.Equal("GameScene", Scene);
        Assert.Equal("FightOne", PlayerPrefs.GetString("FightNumber"));
        Assert.Equal("Volodymyr(Clone)", HealthManager.Ai.name);
        // FightOne is fought on the first background.
        Assert.Equal("Background 1", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void TheNinthFightShowsTheNinthBackground()
    {
        OpenMap(0, 8);
        Tap("PlayArcadeButon");
        Assert.Equal("FightNine", PlayerPrefs.GetString("FightNumber"));
        Assert.Equal("Background 9", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void AllNineWonCompletesTheCampaign()
    {
        OpenMap(0, 9);
        // Nine wins at 10 each make a total of 90, which is reported as 90000 to the leaderboard
        // and saved as bestscore 90.
        Assert.Contains("achievement YOUR_CAMPAIGN_ACHIEVEMENT_ID reported", Printed);
        Assert.Contains("achievement YOUR_PETRO_ACHIEVEMENT_ID reported", Printed);
        Assert.Contains("score 90000 reported to YOUR_LEADERBOARD_ID", Printed);
        Assert.Equal(90f, PlayerPrefs.GetFloat("bestscore"));
        Assert.True(Shown("Campaign complete"));
        Assert.Equal(new[] { "Victory tune" }, Sounds());
        Assert.True(Shown("Restart") && !Shown("Play"));
    }

    [Fact]
    public void ABetterBestScoreStaysAndTheCompletePanelShowsOnce()
    {
        // A saved best of 120 beats the total of 90, and campaigncomplete is already 1, so the
        // best score stays, no score is reported and the panel does not open again.
        OpenMap(0, 9, ("bestscore", 120f), ("campaigncomplete", 1));
        Assert.Equal(120f, PlayerPrefs.GetFloat("bestscore"));
        Assert.DoesNotContain("score", Printed);
        Assert.False(Shown("Campaign complete"));
    }

    [Fact]
    public void ResetAsksThenClearsTheCampaign()
    {
        OpenMap(0, 3);
        Tap("ResetBtn");
        Assert.True(Shown("Reset the campaign?"));
        Tap("ResetNo");
        Assert.False(Shown("Reset the campaign?"));
        // The second reset is confirmed with ResetYES and leads to the fighter choice, with every
        // fight time read as 0, ArcadeChosen 0 and the mode still Arcade.
        Tap("ResetBtn", "ResetYES");
        Assert.Equal("ChooseACharacter", Scene);
        Assert.Equal(0f, PlayerPrefs.GetFloat("FightOne") + PlayerPrefs.GetFloat("FightThree"));
        Assert.Equal(0, PlayerPrefs.GetInt("ArcadeChosen"));
        Assert.Equal("Arcade", PlayerPrefs.GetString("ArcadeOrNormal"));
    }

    [Fact]
    public void MenuButtonsReturnToTheMenu()
    {
        OpenMap(0, 1);
        Tap("MenuBtn");
        Assert.Equal("FirstScene", Scene);
        // Leaving the map from the complete panel keeps campaigncomplete at 1.
        OpenMap(0, 9);
        Tap("PanelMenuBtn");
        Assert.Equal("FirstScene", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("campaigncomplete"));
    }
}
