/*
 * Drives the night menu scene through its controller's button handlers, the Escape key and its
 * sliders, then checks what shows, what is saved to PlayerPrefs and what is written to the
 * console. The SceneTest constructor deletes the prefs file before each test, so values set before
 * Open are the only saved state the scene reads on start. Output captures the "ads:", "open:" and
 * "share:" lines that commands produce.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    static float Volume(string name) => Get<AudioSource>(name).volume;
    static string Sprite(string button) => Get<Image>(button).sprite.name;

    [Fact]
    public void StartShowsCashSavesDefaultsAndScalesSounds()
    {
        PlayerPrefs.SetInt("cash", 1234);
        PlayerPrefs.SetFloat("music", 0.5f);
        PlayerPrefs.SetInt("control", 1);
        Open("NightMenuScene");
        Assert.Equal("1234", TextOf("DollarText"));
        // No "sound" was set, so the expected 1 is a default the scene saves on start.
        Assert.Equal(1, PlayerPrefs.GetFloat("sound"));
        // With music saved at 0.5, the background music plays at 0.4; with sound at its default of
        // 1, the wind plays at 0.5.
        Assert.Equal(0.4f, Volume("BGMusic"), 3);
        Assert.Equal(0.5f, Volume("WindSound"), 3);
        Assert.Equal("joystickButtonOn", Sprite("joystickButton"));
        Assert.Equal("simpleButtonOff", Sprite("simpleButton"));
    }

    [Fact]
    public void SettingsSlidersSaveAndRescaleFromTheOriginals()
    {
        Open("NightMenuScene");
        Run("click MenuController settings");
        Assert.True(Active("Setting"));
        Assert.False(Active("Menu"));
        // Setting sound to 0.5 and then 0.4 leaves the wind at 0.2, which is its 0.5 start scaled
        // once by 0.4; scaling the already scaled 0.25 would give 0.1.
        Run("set soundBar Slider.value 0.5", "set soundBar Slider.value 0.4", "set musicBar Slider.value 0.5");
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("sound"), 3);
        Assert.Equal(0.2f, Volume("WindSound"), 3);
        Assert.Equal(0.4f, Volume("BGMusic"), 3);
        Run("click MenuController back");
        Assert.True(Active("Menu"));
        Assert.False(Active("Setting"));
    }

    [Fact]
    public void SwitchControlFlipsSpritesAndSaves()
    {
        Open("NightMenuScene");
        Run("click MenuController SwitchControl");
        Assert.Equal(1, PlayerPrefs.GetInt("control"));
        Assert.Equal("joystickButtonOn", Sprite("joystickButton"));
        Run("click MenuController SwitchControl");
        Assert.Equal(0, PlayerPrefs.GetInt("control"));
        Assert.Equal("simpleButtonOn", Sprite("simpleButton"));
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        Open("NightMenuScene");
        Run("click MenuController ShowHelp");
        Assert.True(Active("Help") && Active("HelpButton"));
        Assert.False(Active("Menu"));
        Run("click MenuController CloseHelp");
        Assert.False(Active("Help") || Active("HelpButton"));
        Assert.True(Active("Menu"));
    }

    [Fact]
    public void EscapeClosesSettingsAndHelpBeforeTogglingTheQuitDialog()
    {
        Open("NightMenuScene");
        // The first Escape closes settings, and after help is opened the second Escape closes
        // that, so no panel is left open.
        Run("click MenuController settings", "key Escape", "click MenuController ShowHelp", "key Escape");
        Assert.False(Active("Setting") || Active("Help") || Active("quitdialog"));
        Assert.Contains("ads: Levelquit", Output("key Escape"));
        Assert.True(Active("quitdialog"));
        Run("key Escape");
        Assert.False(Active("quitdialog"));
        Run("key Escape", "click MenuController Dissmissquit");
        Assert.False(Active("quitdialog"));
        Assert.True(Active("Menu"));
        Assert.Contains("quit", Output("click MenuController QuitApp"));
        Assert.True(Engine.Quitted);
        // Quitted is static on Engine, so it is cleared here to keep it from carrying into later
        // tests.
        Engine.Quitted = false;
    }

    [Fact]
    public void PlayShowsTheInterstitialOnlyOncePerRunAndWithoutRemovedAds()
    {
        // interstitialShown is a private static field that outlives earlier tests and scene loads,
        // so it is cleared by reflection first.
        typeof(MainMenuControllern).GetField("interstitialShown", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        PlayerPrefs.SetInt("ads", 1);
        Open("NightMenuScene");
        // With "ads" saved as 1, play shows no interstitial, and the next case shows that this
        // does not use up the once-per-run showing.
        Assert.DoesNotContain("ShowInterstitail", Output("click MenuController play"));
        PlayerPrefs.SetInt("ads", 0);
        Open("NightMenuScene");
        Assert.Contains("ads: ShowInterstitail", Output("click MenuController play"));
        Assert.Equal("stor2", Scene);
        Open("NightMenuScene");
        Assert.DoesNotContain("ShowInterstitail", Output("click MenuController play"));
    }

    [Fact]
    public void MoreRateAndShareOpenTheStorePagesAndTheShareSheet()
    {
        Open("NightMenuScene");
        var output = Output("click MenuController more", "click MenuController Rate", "click MenuController share");
        Assert.Contains("open: https://play.google.com/store/apps/developer?id=Example+Studio", output);
        Assert.Contains("open: https://play.google.com/store/apps/details?id=com.example.gunship.heli.battle", output);
        Assert.Contains("share: Gunship Heli Battle https://play.google.com/store/apps/details?id=com.example.gunship.heli.battle", output);
    }
}
