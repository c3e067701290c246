// Stand-ins for the ad services (Unity Ads, Google Mobile Ads, Chartboost): no ad is shown, each
// call says on the console what it would show.
using UnityEngine;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        // What a shown video reports: watched to the end, unless a test sets another result.
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId = null)
        {
            return true;
        }

        public static void Show(string placementId = null, ShowOptions options = null)
        {
            Debug.Log("Unity Ads: showing " + (placementId ?? "an ad"));
            if (options != null)
            {
                options.resultCallback(result);
            }
        }
    }
}

namespace GoogleMobileAds
{
}

namespace GoogleMobileAds.Api
{
}

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript instance;

    void Awake()
    {
        instance = this;
    }

    public void ShowInterstitial()
    {
        Debug.Log("Google Mobile Ads: showing an interstitial");
    }
}

namespace ChartboostSDK
{
    public enum CBLocation
    {
        MainMenu
    }

    public static class Chartboost
    {
        public static void cacheInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: caching an interstitial at " + location);
        }

        public static void showInterstitial(CBLocation location)
        {
            Debug.Log("Chartboost: showing an interstitial at " + location);
        }
    }
}
