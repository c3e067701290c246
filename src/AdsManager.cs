/*
 * Wraps Unity Ads calls behind one static instance. ShowAd plays a plain ad only when one is
 * ready. ShowRewardedAd plays the "rewardedVideo" placement and reports back through
 * HandleShowResult, which credits coins through GameManagerScript only when the video was watched
 * to the end.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class AdsManager : MonoBehaviour {
    public static AdsManager instance;

    private void Awake()
    {
        MakeSingleton();

    }

    void MakeSingleton()
    {

        // A copy created later destroys its own GameObject, so instance keeps pointing at the
        // first one.
        if (instance != null)
        {

            Destroy(gameObject);
        }
        else
        {
            instance = this;

        }


    }

    //This codetests whether an ad is ready to show,and shows it if it is
    public void ShowAd()
    {
        if (Advertisement.IsReady())
        {
            Advertisement.Show();
        }
    }
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideo"))
        {
            // HandleShowResult runs once the video closes: Finished grants 10 coins, while Skipped
            // and Failed only log.
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            Debug.Log("Ads not ready");
        }
    }
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");

                GameManagerScript.instance.AddCoins(10);

                break;
            case ShowResult.Skipped:

                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
