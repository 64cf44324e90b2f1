/*
 * Tests the intro, settings and about screens by tapping named buttons, then checking the current
 * scene, label text, saved PlayerPrefs strings and the list of sounds playing.
 */
using UnityEngine;
using Xunit;

// IntroScene, Settings and AboutUs: jobs 32-34.
public class OtherScenesTests : Game
{
    [Fact]
    public void TheIntroLeadsOnToTheCampaignFighter()
    {
        Tap("ArcadeBtn", "nextBtn");
        Assert.Equal("ChooseACharacter", Scene);
        Assert.Equal("Arcade", PlayerPrefs.GetString("ArcadeOrNormal"));
    }

    [Fact]
    public void SettingsSwitchSoundAndVibrationAndTheGameObeys()
    {
        Tap("SettingsBtn");
        Assert.Equal("Sound ON", Txt("Sound state"));
        Tap("SoundBtn", "VibrateBtn");
        Assert.Equal("Sound OFF", Txt("Sound state"));
        Assert.Equal("Vibrate OFF", Txt("Vibrate state"));
        // Both toggles are saved as the text OFF under these keys, not as booleans.
        Assert.Equal("OFF", PlayerPrefs.GetString("SoundOFFON"));
        Assert.Equal("OFF", PlayerPrefs.GetString("VibrateOFFON"));
        // Muting must leave the sound list empty; turning sound back on below must bring back just
        // the menu music.
        Assert.Empty(Sounds());
        Tap("SoundBtn");
        Assert.Equal("Sound ON", Txt("Sound state"));
        Assert.Equal(new[] { "Menu music" }, Sounds());
        Tap("backBtn");
        Assert.Equal("FirstScene", Scene);
    }

    [Fact]
    public void AboutUsLeadsBack()
    {
        Tap("AboutUsBtn", "backBtn");
        Assert.Equal("FirstScene", Scene);
        Assert.Equal(new[] { "Menu music" }, Sounds());
    }
}
