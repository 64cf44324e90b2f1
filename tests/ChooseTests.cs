/*
 * Tests for the choice scenes: the fighter, the opponent and the background. ToChooseACharacter
 * reaches the fighter list from the menu with a bestscore of 40 saved, which unlocks 1 vs 1. Each
 * test then taps buttons by the names their persistent calls carry, such as ActivateFighter 2, and
 * checks the scene and the PlayerPrefs keys each step writes.
 */
using UnityEngine;
using Xunit;

// ChooseACharacter, ChooseOponent and ChooseBackground: jobs 8-14.
public class ChooseTests : Game
{
    void ToChooseACharacter(string mode)
    {
        Restart(("bestscore", 40f));
        Tap(mode == "Arcade" ? "ArcadeBtn" : "OneVsOneBTN");
        // Campaign mode first passes through the intro, whose next button leads on to the fighter
        // choice.
        if (mode == "Arcade") Tap("nextBtn");
    }

    [Fact]
    public void ActivateFighterShowsOneFighterAtATime()
    {
        ToChooseACharacter("Normal");
        // Before any fighter is picked, the play button shows its not-yet picture.
        Assert.Equal("Next (not yet)", Pic("Play"));
        Tap("ActivateFighter 2");
        Assert.True(Shown("Andrii"));
        Assert.Equal("Andrii description", Pic("Description"));
        Assert.Equal("Next", Pic("Play"));
        Tap("ActivateFighter 5");
        Assert.False(Shown("Andrii"));
        Assert.True(Shown("Oleksandr"));
    }

    [Fact]
    public void PlayNeedsAFighterThenFollowsTheMode()
    {
        ToChooseACharacter("Arcade");
        // Play with no fighter picked leaves the scene unchanged.
        Tap("PlayBtn");
        Assert.Equal("ChooseACharacter", Scene);
        Tap("ActivateFighter 4", "PlayBtn");
        Assert.Equal("ArcadeScene", Scene);
        // A campaign pick is saved under ArcadeFighterChoose, with ArcadeChosen set to 1. A normal
        // pick goes to FighterChoose and leads to the opponent choice instead.
        Assert.Equal(1, PlayerPrefs.GetInt("ArcadeChosen"));
        Assert.Equal(4, PlayerPrefs.GetInt("ArcadeFighterChoose"));
        ToChooseACharacter("Normal");
        Tap("ActivateFighter 6", "PlayBtn");
        Assert.Equal("ChooseOponent", Scene);
        Assert.Equal(6, PlayerPrefs.GetInt("FighterChoose"));
    }

    [Fact]
    public void BackReturnsToTheMenuAndForgetsTheCampaignFighter()
    {
        ToChooseACharacter("Arcade");
        Tap("backBtn");
        Assert.Equal("FirstScene", Scene);
        // Going back writes ArcadeChosen as 0 rather than deleting the key.
        Assert.True(PlayerPrefs.HasKey("ArcadeChosen"));
        Assert.Equal(0, PlayerPrefs.GetInt("ArcadeChosen"));
    }

    [Fact]
    public void TheOwnFighterIsForbiddenAsOpponent()
    {
        ToChooseACharacter("Normal");
        Tap("ActivateFighter 3", "PlayBtn");
        // Fighter 3 is Oleg. On the opponent screen his button's first child is turned on, and
        // tapping him shows neither the fighter nor a description.
        Assert.True(GameObject.Find("Oleg button").transform.GetChild(0).gameObject.activeSelf);
        Tap("ActivateFighter 3");
        Assert.False(Shown("Oleg"));
        Assert.Equal("Choose a fighter", Pic("Description"));
        Tap("ActivateFighter 9");
        Assert.True(Shown("Mikheil"));
    }

    [Fact]
    public void OpponentPlayNeedsAPickAndBackReturns()
    {
        ToChooseACharacter("Normal");
        // The second Play comes with no opponent picked, so the scene stays at ChooseOponent.
        Tap("ActivateFighter 0", "PlayBtn", "PlayBtn");
        Assert.Equal("ChooseOponent", Scene);
        Tap("backBtn");
        Assert.Equal("ChooseACharacter", Scene);
        // Going back drops the fighter pick, so fighter 0 is tapped again before opponent 13 is
        // picked and saved.
        Tap("ActivateFighter 0", "PlayBtn", "ActivateFighter 13", "PlayBtn");
        Assert.Equal("ChooseBackground", Scene);
        Assert.Equal(13, PlayerPrefs.GetInt("FighterOponent"));
    }

    [Fact]
    public void BackgroundsWrapAtBothEnds()
    {
        ToChooseACharacter("Normal");
        Tap("ActivateFighter 1", "PlayBtn", "ActivateFighter 12", "PlayBtn");
        // Fighter 1 is Julia and opponent 12 is Bilyj. The labels for every other fighter stay
        // hidden.
        Assert.True(Shown("You: Julia") && Shown("Opponent: Bilyj"));
        Assert.False(Shown("You: Petro") || Shown("Opponent: Julia"));
        Assert.Equal("Background 1", Pic("Background"));
        // Left from the first background wraps round to background 10, and right from background
        // 10 wraps back to background 1.
        Tap("leftbtn");
        Assert.Equal("Background 10", Pic("Background"));
        Tap("rightbtn");
        Assert.Equal("Background 1", Pic("Background"));
        Tap("rightbtn");
        Assert.Equal("Background 2", Pic("Background"));
    }

    [Fact]
    public void PlaySavesTheBackgroundAndOpensTheFight()
    {
        ToChooseACharacter("Normal");
        Tap("ActivateFighter 1", "PlayBtn", "ActivateFighter 12", "PlayBtn", "backBtn");
        Assert.Equal("ChooseOponent", Scene);
        // The back button on the background screen returns to the opponent choice, where the
        // opponent is picked again. The left button then selects background 10, which is saved as
        // index 9.
        Tap("ActivateFighter 12", "PlayBtn", "leftbtn", "playbtn");
        Assert.Equal("GameScene", Scene);
        Assert.Equal(9, PlayerPrefs.GetInt("Background"));
    }
}
