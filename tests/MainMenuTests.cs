/*
 * Drives the main menu scene through Host by calling handlers on the "Menu" object, then checks
 * which objects are active, what PlayerPrefs holds, which scene is loaded and what the game
 * printed. The base constructor runs first and clears PlayerPrefs and captures the console, so the
 * scene opens with default settings. Reopening the scene mid-test checks that stored choices are
 * applied again on load.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MainMenuTests : SceneTest
{
    public MainMenuTests()
    {
        Host.Open("MainMenu");
    }

    [Fact]
    public void SettingsMenuIsHiddenOnStartAndOpensAndCloses()
    {
        Assert.False(Get("Settingmeu").activeSelf);
        Host.Tap("Menu", "settingButtonClicked");
        Assert.True(Get("Settingmeu").activeSelf);
        Host.Tap("Menu", "crossButtonClicked");
        Assert.False(Get("Settingmeu").activeSelf);
    }

    [Fact]
    public void ControlModeIsStoredAndShownWhenTheMenuLoadsAgain()
    {
        // With nothing stored, steering is the selected mode.
        AssertOnlyHidden("SteeringOptions");
        // Each entry gives a handler, the Controllers value it stores and the option object that
        // must then be the one hidden.
        foreach (var (method, mode, button) in new[] { ("buttonOtionsClicked", 1, "ButtonOptions"), ("tiltOtionsClicked", 0, "TiltOptions"), ("steeringOtionsClicked", 2, "SteeringOptions") })
        {
            Host.Tap("Menu", method);
            Assert.Equal(mode, PlayerPrefs.GetInt("Controllers"));
            AssertOnlyHidden(button);
            Host.Open("MainMenu");
            AssertOnlyHidden(button);
        }
    }

    static void AssertOnlyHidden(string button)
    {
        foreach (string name in new[] { "ButtonOptions", "SteeringOptions", "TiltOptions" })
        {
            // For "TiltOptions", ButtonOptions and SteeringOptions must be active and TiltOptions
            // inactive.
            Assert.Equal(name != button, Get(name).activeSelf);
        }
    }

    [Fact]
    public void MusicChoiceIsStoredAndAppliedWhenTheMenuLoadsAgain()
    {
        AssertMusic(true);
        Host.Tap("Menu", "musicHandler", "musicOn");
        // The default of 1 makes this fail if the key was never written.
        Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
        AssertMusic(false);
        Host.Open("MainMenu");
        AssertMusic(false);
        Host.Tap("Menu", "musicHandler", "musicOff");
        Assert.Equal(1, PlayerPrefs.GetInt("Music"));
        AssertMusic(true);
    }

    static void AssertMusic(bool on)
    {
        Assert.Equal(on, Get("MusicOn").activeSelf);
        Assert.Equal(!on, Get("MusicOff").activeSelf);
        // The background AudioSource must really play or stop, not only switch icons.
        Assert.Equal(on, Get("BgMusic").GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void PlayLoadsTheBusSelection()
    {
        Host.Tap("Menu", "PlayButtonClicked");
        Assert.Equal("Car Selection", Scene);
    }

    [Fact]
    public void MoreAppsOpensTheStorePage()
    {
        Host.Tap("Menu", "MoreAppsClicked");
        Assert.Contains("Application.OpenURL https://play.google.com/store/apps/developer", log.ToString());
    }

    [Fact]
    public void QuitAndBackQuitTheGame()
    {
        Host.Tap("Menu", "QuitClicked");
        Host.Tap("Menu", "backBauttonClicked");
        // Counting matches requires each handler to print its own quit line.
        Assert.Equal(2, Regex.Matches(log.ToString(), "Application.Quit").Count);
    }

    [Fact]
    public void LevelMenuBackShowsTheBusSelectionMenu()
    {
        Host.Tap("Menu", "levelBcakButtonCall");
        Assert.False(Get("LevelMenu").activeSelf);
        Assert.True(Get("BusSelectionMenu").activeSelf);
    }
}
