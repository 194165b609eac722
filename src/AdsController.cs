/*
 * Wraps the HZ ad calls and exposes one static instance through GetInstance, set in Awake.
 * HandleInterstitials keeps a games-since-ad count in ObscuredPrefs. It prefetches an interstitial
 * once that count reaches 2, and once the count meets a random threshold it invokes
 * ShowInterstitial a second later and resets the count to zero. ShowRewardedVideoRetry sets
 * retryVideo before showing a video, and RewardPlayer uses that flag to call GameController's
 * Retry once.
 */
using UnityEngine;
using System;
using CodeStage.AntiCheat.ObscuredTypes;


public class AdsController : MonoBehaviour {

    const int INTERSTITIAL_EVERY_GAMES_MIN = 3;
    const int INTERSTITIAL_EVERY_GAMES_MAX = 6;
    const float GAME_OVER_AD_DELAY = 1f;
    static AdsController Instance;
    static bool cpgAdShown;
    bool retryVideo;
    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }
    void Start () {
        if (!cpgAdShown)
        {
            ShowCPGAd();
        }
        if (!HZIncentivizedAd.isAvailable("default"))
        {
            HZIncentivizedAd.fetch("default");
        }
    }
    private void ShowCPGAd()
    {
        cpgAdShown = true;
    }
    public void HandleInterstitials()
    {
        if (!ObscuredPrefs.GetBool("AdsRemoved"))
        {
            ObscuredPrefs.SetInt("GamesSinceInterstitial", ObscuredPrefs.GetInt("GamesSinceInterstitial") + 1);
            // Tested after the increment, so the fetch starts on the second game since the last
            // reset and repeats on each later game until an ad is shown.
            if (ObscuredPrefs.GetInt("GamesSinceInterstitial") >= 2)
            {
                LoadInterstitial();
            }
            // Integer Range excludes its upper bound, hence MAX + 1: the threshold is 3 to 6 and
            // is redrawn on each call, so a count of 4 triggers only on a draw of 3 or 4.
            int random = UnityEngine.Random.Range(INTERSTITIAL_EVERY_GAMES_MIN, INTERSTITIAL_EVERY_GAMES_MAX + 1);
            if (ObscuredPrefs.GetInt("GamesSinceInterstitial") >= random)
            {
                Invoke("ShowInterstitial", GAME_OVER_AD_DELAY);
                ObscuredPrefs.SetInt("GamesSinceInterstitial", 0);
            }
        }
    }
    public Boolean IsRewardedVideoAvailable()
    {
        if (HZIncentivizedAd.isAvailable("default"))
        {
            return true;
        }
        return false;
    }
    public void ShowRewardedVideoRetry()
    {
        if (HZIncentivizedAd.isAvailable("default"))
        {
            retryVideo = true;
            HZIncentivizedAd.show("default");
        }
        else
        {
            Debug.Log("Rewarded video ad not available");
            HZIncentivizedAd.fetch("default");
        }
    }
    private void LoadInterstitial()
    {
        HZInterstitialAd.fetch("default");
    }
    public void ShowInterstitial()
    {
        if (HZInterstitialAd.isAvailable("default"))
        {
            HZInterstitialAd.show("default");
        }
        else
        {
            Debug.Log("Interstitial ad not available");
        }
    }
    public void ShowBannerAd()
    {
        if (!ObscuredPrefs.GetBool("AdsRemoved"))
        {
            HZBannerAd.show(HZBannerAd.POSITION_BOTTOM);
        }
    }
    public void HideBannerAd()
    {
        HZBannerAd.hide();
    }


    public void RewardPlayer()
    {
        if (retryVideo)
        {
            GameController.GetInstance().Retry();
            retryVideo = false;
        }
    }

    public static AdsController GetInstance()
    {
        return Instance;
    }
}
