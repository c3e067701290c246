/*
 * Opens the run scene with chosen PlayerPrefs and drives it through the host by waits, taps and
 * touches, then checks labels, active menus, physics flags, prefs and the log. Every wait is a
 * whole number of 1/64 s frames, so times and angles come out exact and can be compared with
 * Equal. Each run starts with a three-second countdown, and the expected timer texts are counted
 * from its end.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GamePlayTests : SceneTest
{
    [Fact]
    public void CountdownShowsTheSelectedBusThenStartsTheRun()
    {
        PlayerPrefs.SetInt("SelectedBus", 3);
        Host.Open("GamePlay");
        Assert.True(Get("Bus3").activeSelf);
        Assert.False(Get("Bus1").activeSelf);
        Assert.Same(Get("Bus3").transform, Get("Camera").GetComponent<RCC_Camera>().playerCar);
        // Each Wait(1) is 64 frames, so the text moves one number per second, and the run is still
        // not started while "1" shows.
        foreach (string count in new[] { "3", "2", "1" })
        {
            Assert.Equal(count, TextOf("CountDownText"));
            Assert.False(GameManagerScript.instance.isGameStarted);
            Host.Wait(1);
        }
        Assert.False(Get("CountDownText").activeSelf);
        Assert.True(GameManagerScript.instance.isGameStarted);
    }

    [Fact]
    public void TimerRunsOutAndOpensTheGameOverMenuOnce()
    {
        PlayerPrefs.SetInt("HighScore", 7);
        Host.Open("GamePlay");
        // After 3 s of countdown, the timer has run 10.5 s: 60 - 10.5 = 49.5, shown as 00:49:500.
        Host.Wait(13.5f);
        Assert.Equal("00:49:500", TextOf("Timer"));
        // With 49.5 s left, fifty more seconds take the timer past zero.
        Host.Wait(50);
        Assert.True(Get("GameOverMenu").activeSelf);
        Assert.False(Get("GameplayMenu").activeSelf);
        Assert.Equal("0", TextOf("GameOverScore"));
        Assert.Equal("7", TextOf("GameOverHighScore"));
        Assert.Equal("01:00:000", TextOf("TimeTaken"));
        Host.Wait(2);
        // Two more seconds on the game-over screen must still show just one interstitial.
        Assert.Single(Regex.Matches(log.ToString(), "Google Mobile Ads: showing an interstitial"));
    }

    [Fact]
    public void ScoreSavesTheHighScoreAsSoonAsItIsBeaten()
    {
        PlayerPrefs.SetInt("HighScore", 1);
        Host.Open("GamePlay");
        Host.Tap("GameManager", "updateScore");
        Assert.Equal("1", TextOf("Score"));
        // A score of 1 only equals the stored 1, so nothing is saved yet; the second tap makes 2,
        // which beats it and is saved.
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        Host.Tap("GameManager", "updateScore");
        Assert.Equal(2, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal("2", TextOf("HighScore"));
    }

    [Fact]
    public void PauseFreezesTheBusAndTimerUntilResume()
    {
        Host.Open("GamePlay");
        // Four seconds: the countdown is over and the timer has been running for 1 s.
        Host.Wait(4);
        Rigidbody bus = Get("Bus1").GetComponent<Rigidbody>();
        Host.Tap("GameManager", "pauesButtonClicked");
        Assert.True(bus.isKinematic);
        Assert.True(Get("PauseMenu").activeSelf);
        Assert.False(Get("GameplayMenu").activeSelf);
        Assert.Contains("Unity Ads: showing an ad", log.ToString());
        string time = TextOf("Timer");
        Host.Wait(1);
        Assert.Equal(time, TextOf("Timer"));
        Host.Tap("GameManager", "resumeButtonClicked");
        Assert.False(bus.isKinematic);
        Assert.False(Get("PauseMenu").activeSelf);
        Assert.True(Get("GameplayMenu").activeSelf);
        Host.Wait(1);
        Assert.NotEqual(time, TextOf("Timer"));
    }

    [Fact]
    public void HomeLoadsTheMainMenuWithAnAd()
    {
        Host.Open("GamePlay");
        Host.Tap("GameManager", "homeButtonClicked");
        Assert.Equal("MainMenu", Scene);
        Assert.Contains("Unity Ads: showing an ad", log.ToString());
    }

    [Fact]
    public void RewardedVideoPaysOnlyWhenWatchedToTheEnd()
    {
        Host.Open("GamePlay");
        foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished })
        {
            // Only the last result, Finished, should pay, so one payment of 20 is expected.
            Advertisement.result = result;
            Host.Tap("Ads", "ShowRewardedAd");
        }
        Assert.Equal(20, PlayerPrefs.GetInt("UserCash"));
        Assert.Equal("20", TextOf("Coins"));
    }

    [Fact]
    public void HurdleStopsTheBusAndSpinsItsCoMForFourSecondsOnce()
    {
        Host.Open("GamePlay");
        Rigidbody bus = Get("Bus1").GetComponent<Rigidbody>();
        Transform com = Get("CoM").transform;
        Host.Touch("Bus1", "Hurdle");
        Assert.True(bus.isKinematic);
        // 128 frames give 160 degrees, or 1.25 degrees a frame. Because the spin stops at 4 s,
        // five seconds reach 320 rather than 400.
        Host.Wait(2);
        Assert.Equal(160f, com.eulerAngles.y);
        Host.Wait(3);
        Assert.Equal(320f, com.eulerAngles.y);
        bus.isKinematic = false;
        // A second touch, after isKinematic is cleared, must change neither the flag nor the
        // angle.
        Host.Touch("Bus1", "Hurdle");
        Host.Wait(1);
        Assert.False(bus.isKinematic);
        Assert.Equal(320f, com.eulerAngles.y);
    }

    [Fact]
    public void GameOverMenuRestartsOrGoesHomeWithTimeRunning()
    {
        Host.Open("Level1");
        foreach (string method in new[] { "Restart", "Home" })
        {
            // 64 s covers the countdown and the 60 s timer, so GameOverMenu is active and Find can
            // reach it.
            Host.Wait(64);
            // Setting timeScale to 0 shows that each menu tap puts time back to 1.
            Time.timeScale = 0;
            Host.Tap("GameOverMenu", method);
            Assert.Equal(1, Time.timeScale);
        }
        Assert.Equal("MainMenu", Scene);
        // The first open plus the Restart tap give two loads of Level1.
        Assert.Equal(2, Regex.Matches(log.ToString(), "Loaded scene Level1").Count);
    }

    [Fact]
    public void NextRaisesAndUnlocksTheLevelThenRestartAndHomeLoad()
    {
        Host.Open("GamePlay");
        Host.Tap("LevelComplete", "Next");
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("total2Levels"));
        Assert.Equal("Level1", Scene);
        Time.timeScale = 0;
        Host.Tap("LevelComplete", "restart");
        Assert.Equal("Level1", Scene);
        Assert.Equal(1, Time.timeScale);
        Host.Tap("LevelComplete", "Home");
        Assert.Equal("MainMenu", Scene);
    }

    [Fact]
    public void NextPastLevel30PicksARandomLevelBelow30()
    {
        PlayerPrefs.SetInt("CurrentLevel", 30);
        Host.Open("GamePlay");
        Host.Tap("LevelComplete", "Next");
        // InRange includes both ends, so 1 and 29 both pass.
        Assert.InRange(PlayerPrefs.GetInt("CurrentLevel"), 1, 29);
    }

    [Fact]
    public void RestartedSceneHasWorkingSingletons()
    {
        Host.Open("GamePlay");
        Host.Tap("LevelComplete", "restart");
        Host.Wait(4);
        // After the restart, 3 s of countdown and 1 s of timer give 00:59:000.
        Assert.Equal("00:59:000", TextOf("Timer"));
        Host.Tap("Ads", "ShowRewardedAd");
        // One rewarded video on the restarted scene must pay the new scene's coins label.
        Assert.Equal("20", TextOf("Coins"));
    }
}
