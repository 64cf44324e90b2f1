/*
 * Tests for the fight scene. Most tests open it through Game.Fight, which saves both fighters and
 * starts GameScene with sound off unless asked otherwise. They then steer the player with the
 * joystick and buttons while the opponent acts by itself. Damage is read from HealthManager's two
 * fighters, who start at 100: a punch or kick takes 3 and a special takes 8. Frame loops with caps
 * stand in for waits of unknown length, each noting whether an effect, sound or block appeared on
 * any frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// GameScene, the fight: jobs 21-31, then the rules they rest on.
public class FightTests : Game
{
    [Fact]
    public void TheFightOpensAfterTheTutorialAndTheAnnouncer()
    {
        Restart(("bestscore", 40f));
        // A normal fight of fighter 0 against fighter 1, with one tap right, gives background 2.
        // tutorialCompleted was never saved here, so the fight waits for the tutorial to close.
        Tap("OneVsOneBTN", "ActivateFighter 0", "PlayBtn", "ActivateFighter 1", "PlayBtn", "rightbtn", "playbtn");
        Assert.Equal("Background 2", GameObject.Find("Background").GetComponent<SpriteRenderer>().sprite.name);
        // The player's fighter is mirrored with an x scale of -1, while the opponent keeps 1.
        Assert.Equal(-1f, GameObject.Find("Petro(Clone)").transform.localScale.x);
        Assert.Equal(1f, GameObject.Find("Julia(Clone)").transform.localScale.x);
        Assert.Equal(new[] { "Petro", "Julia", "Petro special" }, new[] { Pic("Your portrait"), Pic("Opponent portrait"), Pic("Special") });
        Wait(3f);
        Assert.True(Shown("Close"));
        // Until the tutorial closes, the timer is empty and no sound plays. Then the two announcer
        // calls come a second apart, and 1.5 seconds later the fight music plays and the timer is
        // already counting.
        Assert.Equal("", Txt("Timer"));
        Assert.Empty(Sounds());
        Tap("closeTutorial");
        Assert.Equal(new[] { "Announcer: Petro" }, Sounds());
        Wait(1f);
        Assert.Equal(new[] { "Announcer: Julia" }, Sounds());
        Wait(1.5f);
        Assert.Equal(new[] { "Fight music" }, Sounds());
        Assert.StartsWith("0:0.4", Txt("Timer"));
    }

    [Fact]
    public void TheStickWalksAndJumpsButNotIntoTheOpponent()
    {
        Fight(0, 1);
        Stick(1f, 0f);
        Wait(6f);
        // Six seconds of walking right stop between 3.5 and 3.7 apart, so the player cannot walk
        // into the opponent.
        Assert.InRange(Distance, 3.5f, 3.7f);
        Stick(1f, 1f);
        Wait(0.3f);
        Assert.True(Player.transform.position.y > 0f && !Player.OnGround);
        Wait(1f);
        // A second after the jump the player has landed, and Vertical reads false.
        Assert.True(Player.OnGround && !JoyStick.instance.Vertical());
        float x = Player.transform.position.x;
        Stick(-1f, 0f);
        Wait(0.5f);
        // Half a second at full stick left moves the player more than 1.5 units.
        Assert.True(Player.transform.position.x < x - 1.5f);
        JoyStick.instance.OnPointerUp(null);
        Assert.Equal(0f, JoyStick.instance.Horizontal());
    }

    [Fact]
    public void APunchOrKickTakesThreeAndAHitPlayerVibrates()
    {
        Fight(0, 1, sound: "ON");
        Wait(2f);
        WalkIn();
        // The two taps together cost the opponent 3 health, so 100 becomes 97.
        Tap("FistAttackBtn", "FistAttackBtn");
        Wait(0.2f);
        Assert.Equal(97f, Ai.health);
        Assert.True(Shown("Punch effect(Clone)") || Shown("Kick effect(Clone)"));
        Assert.Contains(Sounds(), s => s.StartsWith("Punch"));
        // Standing close for three seconds lets the opponent hit back. Vibration was never
        // switched off here, so the hit vibrates.
        Wait(3f);
        Assert.True(Player.health < 100f);
        Assert.Contains("vibrate", Printed);
    }

    [Theory]
    [InlineData(0, "PetroWep(Clone)")]
    [InlineData(3, "OlegWep")]
    [InlineData(7, "VitalyWep")]
    [InlineData(8, "Bullet(Clone)")]
    [InlineData(14, "VolodymyrWep")]
    public void EachSpecialTakesEightAndRecharges(int fighter, string weapon)
    {
        // Each fighter in the data has its own weapon object to watch for. Some are spawned
        // clones, while others keep their plain name.
        Fight(fighter, 2);
        WalkIn();
        Tap("SpecialAbilityAttackBtn");
        Assert.False(GameObject.Find("Special").GetComponent<Button>().IsInteractable());
        bool seen = false;
        // Runs frames until the opponent loses health, at most 60, noting whether the weapon
        // appeared on any of them.
        for (int i = 0; i < 60 && Ai.health == 100f; i++, Engine.Frame()) seen |= Shown(weapon);
        Assert.True(seen);
        Assert.Equal(92f, Ai.health);
        // While the special recharges, a tap is refused with this reason instead of null.
        Assert.Equal("Special is not interactable", Engine.Tap("SpecialAbilityAttackBtn"));
        // Ten seconds of running fight are enough for the special to be ready and its button
        // active again.
        Wait(10f);
        Assert.True(Player.specialready && GameObject.Find("Special").GetComponent<Button>().IsInteractable());
    }

    [Fact]
    public void BlockingTakesNoDamage()
    {
        Fight(0, 1, sound: "ON");
        Wait(2f);
        WalkIn();
        Tap("BlockOn");
        Assert.True(Player.block);
        float health = Player.health;
        bool effect = false, sound = false;
        // Over 300 frames of blocking next to an attacking opponent, the player's health never
        // moves, yet the block effect and the block sound each appear at least once.
        for (int i = 0; i < 300; i++, Engine.Frame())
        {
            effect |= Shown("Block effect(Clone)");
            sound |= Sounds().Contains("Block");
        }
        Assert.Equal(health, Player.health);
        Assert.True(effect && sound);
        Tap("BlockOff");
        Assert.False(Player.block);
    }

    [Fact]
    public void TheOpponentWalksInThrowsPunchesAndBlocks()
    {
        Fight(0, 1);
        bool threw = false, blocked = false;
        // Left alone, the opponent throws JuliaWep within 600 frames and walks from its start to
        // below x 5.
        for (int i = 0; i < 600; i++, Engine.Frame()) threw |= Shown("JuliaWep(Clone)");
        Assert.True(threw);
        Assert.True(Ai.transform.position.x < 5f);
        WalkIn();
        float health = Player.health;
        // Once the player stands close, the opponent both blocks and lands hits within 600 frames.
        for (int i = 0; i < 600; i++, Engine.Frame()) blocked |= Ai.block;
        Assert.True(blocked);
        Assert.True(Player.health < health);
    }

    [Fact]
    public void TheBarsFollowTheFighters()
    {
        Fight(0, 1);
        WalkIn();
        Tap("SpecialAbilityAttackBtn");
        Wait(5f);
        Assert.True(Player.health < 100f && Ai.health < 100f);
        // Each health bar fills to its fighter's health divided by 100. The special was used 5
        // seconds earlier, so the charge bar is half full, checked to one decimal.
        Assert.Equal(Player.health / 100f, GameObject.Find("Your health").GetComponent<Image>().fillAmount);
        Assert.Equal(Ai.health / 100f, GameObject.Find("Opponent health").GetComponent<Image>().fillAmount);
        Assert.Equal(0.5f, GameObject.Find("Special charge").GetComponent<Image>().fillAmount, 1);
    }

    [Fact]
    public void PauseStopsTheFightAndBackAsksToLeave()
    {
        Fight(0, 1);
        Tap("pauseplayBtn");
        string time = Txt("Timer");
        float x = Ai.transform.position.x;
        Wait(2f);
        // While paused, two seconds change neither the timer nor the opponent's position.
        Assert.Equal(time, Txt("Timer"));
        Assert.Equal(x, Ai.transform.position.x);
        Assert.True(Shown("Paused"));
        Assert.Equal("Play", Pic("Pause"));
        Tap("backBtn");
        Assert.True(Shown("Leave the fight?"));
        Tap("PauseEndNo");
        Assert.False(Shown("Leave the fight?"));
        Tap("pauseplayBtn");
        Wait(0.5f);
        Assert.False(Shown("Paused"));
        Assert.NotEqual(time, Txt("Timer"));
        // Pausing again, then back and yes, leaves the fight for the menu.
        Tap("pauseplayBtn", "backBtn", "PauseEndYes");
        Assert.Equal("FirstScene", Scene);
    }

    [Fact]
    public void AWonCampaignFightEndsWithTheAnnouncerAndItsTimeSaved()
    {
        // Campaign fight two with sound on, so the announcer can be heard.
        Fight(0, 1, "FightTwo", "ON");
        Wait(2f);
        FightToTheEnd(true);
        var heard = HeardUntilShown("Campaign fight over");
        // Only the wins and loses calls are compared, in the order they were first heard.
        Assert.Equal(new[] { "Petro wins", "Julia loses" }, heard.Where(h => h.EndsWith("wins") || h.EndsWith("loses")));
        Assert.True(Ai.health < 0f);
        Assert.Equal("You win", Pic("Result"));
        Assert.Contains("Applause", Sounds());
        Assert.False(Shown("Retry"));
        // The fight's time is saved under its own name, FightTwo, and more than five seconds of
        // fighting have passed.
        Assert.True(PlayerPrefs.GetFloat("FightTwo") > 5f);
    }

    [Fact]
    public void AHitThatLeavesExactlyZeroHealthEndsTheFight()
    {
        Fight(0, 1, "FightOne");
        Wait(2f);
        WalkIn();
        Ai.health = 3f;
        Tap("FistAttackBtn");
        Wait(0.2f);
        // A hit of 3 on exactly 3 health leaves 0, and that already ends the fight with the player
        // as winner.
        Assert.Equal(0f, Ai.health);
        Assert.True(GameManager.gameEnd);
        Assert.Equal("player", GameManager.winner);
    }

    [Fact]
    public void AfterTheFightEachButtonLeadsOnAfterAnAd()
    {
        Fight(0, 1);
        FightToTheEnd(true);
        Wait(0.1f);
        Tap("RestartBtn");
        Wait(0.1f);
        Assert.Equal("GameScene", Scene);
        Assert.Equal(100f, Ai.health);
        FightToTheEnd(true);
        Wait(0.1f);
        Tap("MenuBtn");
        Assert.Equal("FirstScene", Scene);
        Fight(0, 1, "FightOne");
        FightToTheEnd(true);
        Wait(0.1f);
        Tap("arcadeMenuBtn");
        Assert.Equal("ArcadeScene", Scene);
        // Restart, menu and campaign map each show an ad first, so ad shown is printed three
        // times.
        Assert.Equal(3, Printed.Split("ad shown").Length - 1);
    }

    [Fact]
    public void WithSoundOffTheFightIsSilentAndStartsAtOnce()
    {
        Fight(0, 1);
        Assert.True(CharacterSounds.gamestarts);
        // With sound off there is no announcer, so the timer is already running after the half
        // second Game.Fight waits.
        Assert.StartsWith("0:0.", Txt("Timer"));
        bool silent = true;
        for (int i = 0; i < 100 && !GameManager.gameEnd; i++)
        {
            if (Distance > 3.8f) WalkIn();
            Tap("FistAttackBtn");
            // Eighteen frames per punch, checking on each one that no sound plays.
            for (int f = 0; f < 18; f++, Engine.Frame()) silent &= Sounds().Length == 0;
        }
        Wait(0.1f);
        Assert.True(Shown("Fight over") && silent);
    }

    /// <summary>
    /// Collects the names of the sounds playing on each frame, each name once and in first-heard
    /// order, until the panel shows or 300 frames pass.
    /// </summary>
    static List<string> HeardUntilShown(string panel)
    {
        var heard = new List<string>();
        for (int i = 0; i < 300 && !Shown(panel); i++, Engine.Frame()) heard.AddRange(Sounds().Except(heard));
        return heard;
    }

    // The rules the fight rests on.

    [Theory]
    [InlineData("FightOne", false)]
    [InlineData("FightFour", true)]
    public void OnlyEasyCampaignFightsNeverBlockUpClose(string fight, bool blocks)
    {
        // Over 1200 frames, FightOne's opponent never starts a block within 4.1 of the player,
        // while FightFour's does so at least once.
        Fight(0, 1, fight);
        bool blocked = false;
        for (int i = 0; i < 1200; i++)
        {
            if (Distance > 3.8f) WalkIn();
            bool was = Ai.block;
            Engine.Frame();
            // A block counts only if it starts on this frame while the fighters are close, so a
            // block already up before the frame is not counted.
            blocked |= !was && Ai.block && Distance < 4.1f;
        }
        Assert.Equal(blocks, blocked);
    }

    [Fact]
    public void BlockNeedsTheFighterStandingStillOnTheGround()
    {
        Fight(0, 1);
        // BlockOn is refused while the player is walking and while in the air after a push up. A
        // second later the player has landed and the block is accepted.
        Stick(1f, 0f);
        Wait(0.2f);
        Tap("BlockOn");
        Assert.False(Player.block);
        Stick(0f, 1f);
        Wait(0.2f);
        Tap("BlockOn");
        Assert.False(Player.block);
        Wait(1f);
        Tap("BlockOn");
        Assert.True(Player.block);
    }

    [Fact]
    public void TheSpecialRechargesOnlyWhileTheFightRuns()
    {
        Fight(0, 1);
        // Five running seconds plus ten paused ones leave the special not ready, and 5.1 more
        // running seconds make it ready, so paused time does not count.
        Tap("SpecialAbilityAttackBtn");
        Wait(5f);
        Tap("pauseplayBtn");
        Wait(10f);
        Tap("pauseplayBtn");
        Assert.False(Player.specialready);
        Wait(5.1f);
        Assert.True(Player.specialready);
    }

    [Fact]
    public void ALostCampaignFightSavesZeroAndOffersARetry()
    {
        Fight(0, 1, "FightTwo", "ON");
        // A saved time of 25 for FightTwo is overwritten with 0 by the loss.
        PlayerPrefs.SetFloat("FightTwo", 25f);
        FightToTheEnd(false);
        HeardUntilShown("Campaign fight over");
        Assert.Equal(0f, PlayerPrefs.GetFloat("FightTwo"));
        Assert.Equal("You lose", Pic("Result"));
        Assert.Contains("Lose", Sounds());
        Assert.True(Shown("Retry") && Shown("Campaign map") && !Shown("Next"));
    }

    [Fact]
    public void VibrationOffKeepsThePhoneStill()
    {
        Fight(0, 1);
        // Vibration is switched off after the fight has opened, and a later hit still does not
        // vibrate, so the setting is read when the hit lands.
        PlayerPrefs.SetString("VibrateOFFON", "OFF");
        WalkIn();
        Wait(5f);
        Assert.True(Player.health < 100f);
        Assert.DoesNotContain("vibrate", Printed);
    }
}
