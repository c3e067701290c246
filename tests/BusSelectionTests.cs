/*
 * Taps the shop scene's BusSelection script through the host, one method name per tap. It then
 * checks which bus is on show, the price label, the buy and select buttons, the cash text and the
 * PlayerPrefs keys written. The constructor opens a new shop scene before each test, so no tap
 * carries over from one test to the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class BusSelectionTests : SceneTest
{
    public BusSelectionTests()
    {
        Host.Open("Car Selection");
    }

    static void Tap(string method)
    {
        Host.Tap("BusSelection", method);
    }

    /// <summary>
    /// Exactly one of Bus1 to Bus6 must be active, and the buy and select buttons must never show
    /// together: an owned bus shows Select, and one not owned shows Buy.
    /// </summary>
    static void AssertOnShow(string bus, string price, bool buy)
    {
        for (int i = 1; i <= 6; i++)
        {
            Assert.Equal("Bus" + i == bus, Get("Bus" + i).activeSelf);
        }
        Assert.Equal(price, TextOf("BusPrice"));
        Assert.Equal(buy, Get("BuyButton").activeSelf);
        Assert.Equal(!buy, Get("SelectButton").activeSelf);
    }

    [Fact]
    public void LoadShowsCashAndACachedChartboostInterstitial()
    {
        // The cash text carries a trailing space after the number.
        Assert.Equal("10 ", TextOf("UserCash"));
        string text = log.ToString();
        int cached = text.IndexOf("Chartboost: caching");
        // This passes only if caching was logged no later than showing. If showing is absent, the
        // upper bound is -1 and the range is empty; if caching is absent, cached is -1.
        Assert.InRange(cached, 0, text.IndexOf("Chartboost: showing"));
    }

    [Fact]
    public void BrowsingShowsEachBusWithItsPriceOrOwned()
    {
        PlayerPrefs.SetInt("Bus3Status", 1);
        Tap("rightButtonClicked");
        // One step right from Bus1 shows Bus2 at 10, the first entry of busPrices, so bus n costs
        // busPrices[n - 2].
        AssertOnShow("Bus2", "10", true);
        Tap("rightButtonClicked");
        AssertOnShow("Bus3", "Owned", false);
        Tap("leftButtonClicked");
        AssertOnShow("Bus2", "10", true);
    }

    [Fact]
    public void CarouselWrapsBothWays()
    {
        Tap("leftButtonClicked");
        // Left from Bus1 wraps round to Bus6 at 50, the last price.
        AssertOnShow("Bus6", "50", true);
        Tap("rightButtonClicked");
        AssertOnShow("Bus1", "Owned", false);
    }

    [Fact]
    public void BuyingOwnsTheBusAndShowsTheCashLeft()
    {
        Tap("rightButtonClicked");
        Tap("buyButtonClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
        // 10 in cash minus Bus2's price of 10 leaves 0.
        Assert.Equal("0 ", TextOf("UserCash"));
        AssertOnShow("Bus2", "Owned", false);
    }

    [Fact]
    public void TooLittleCashHidesTheBuyButtonUntilTheDialogCloses()
    {
        // Two steps right reach Bus3 at 20, more than the 10 in cash.
        Tap("rightButtonClicked");
        Tap("rightButtonClicked");
        foreach (string close in new[] { "OkButtonNotEnoughCash", "NoButtonClickedBuyDialog" })
        {
            Tap("buyButtonClicked");
            Assert.False(Get("BuyButton").activeSelf);
            Tap(close);
            Assert.True(Get("BuyButton").activeSelf);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("Bus3Status"));
    }

    [Fact]
    public void SelectingAnOwnedBusStoresItAndLoadsTheRun()
    {
        Image loading = Get("Loading").GetComponent<Image>();
        Tap("SelectButtonClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedBus"));
        Assert.True(loading.enabled);
        Assert.Equal("GamePlay", Scene);
    }

    [Fact]
    public void SelectingABusNotOwnedBuysIt()
    {
        Tap("rightButtonClicked");
        Tap("SelectButtonClicked");
        Assert.Equal(1, PlayerPrefs.GetInt("Bus2Status"));
        // SelectedBus stays unset at 0, and the scene does not change.
        Assert.Equal(0, PlayerPrefs.GetInt("SelectedBus"));
        Assert.Equal("Car Selection", Scene);
    }

    [Fact]
    public void FreeCashAddsTwo()
    {
        Tap("ShowAd");
        // The starting 10 plus 2 gives 12.
        Assert.Equal("12 ", TextOf("UserCash"));
    }

    [Fact]
    public void UnlockAllOwnsEveryBus()
    {
        Tap("unlockAllVehicles");
        for (int i = 1; i <= 6; i++)
        {
            Assert.Equal(1, PlayerPrefs.GetInt("Bus" + i + "Status"));
        }
    }

    [Fact]
    public void BackLoadsTheMainMenu()
    {
        Tap("BackButtoClicked");
        Assert.Equal("MainMenu", Scene);
    }
}
