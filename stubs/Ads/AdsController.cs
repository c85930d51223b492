// Stand-in for the ad service (not rebuilt): no ad is ever shown; each call only logs a line.
using UnityEngine;

public class AdsController : MonoBehaviour
{
    public static AdsController _adsController;

    /// <summary>PlayerPrefs key set to 1 once ads are removed.</summary>
    public const string NO_ADS = "NoAds";

    void Awake()
    {
        _adsController = this;
        DontDestroyOnLoad(gameObject);
    }

    public void MAIN_MENU() { NoAd("MAIN_MENU"); }
    public void SHOW_CHARTBOOST() { NoAd("SHOW_CHARTBOOST"); }
    public void SHOW_ADMOB_INTERSTITIAL() { NoAd("SHOW_ADMOB_INTERSTITIAL"); }
    public void SHOW_REWARDED_UNITY() { NoAd("SHOW_REWARDED_UNITY"); }
    public void SHOW_UNITY() { NoAd("SHOW_UNITY"); }
    public void ON_FAIL() { NoAd("ON_FAIL"); }
    public void SHOW_ADD_PAUSE() { NoAd("SHOW_ADD_PAUSE"); }

    static void NoAd(string call) { Debug.Log("Ads stand-in: " + call + ", no ad shown"); }
}

public static class AdNetworkID_Android
{
    /// <summary>Store page placeholder (the real app id is not part of the sources).</summary>
    public const string RateApp_URL = "https://play.google.com/store/apps/details?id=APP_ID";
}
