// Stand-ins for the ad and analytics plug-ins: no ad, analytics or banner service runs here, so
// each call logs a line. PlayerPrefs "Interstitial Ready" is 1 while an interstitial is loaded.
using UnityEngine;

public class AdmobAd
{
    static AdmobAd ad = new AdmobAd();

    public static AdmobAd Instance() => ad;

    public void LoadInterstitialAd(bool value) => PlayerPrefs.SetInt("Interstitial Ready", 1);

    public void ShowInterstitialAd()
    {
        Debug.Log("Interstitial shown");
        PlayerPrefs.SetInt("Interstitial Ready", 0);
    }
}

public class GoogleAnalyticsV3 : Object
{
    public static GoogleAnalyticsV3 instance = new GoogleAnalyticsV3();

    public void LogScreen(string title) => Debug.Log("Analytics screen: " + title);
}

public class IAS_Manager
{
    public static IAS_Manager Instance = new IAS_Manager();

    public void ResetMainBanners() => Debug.Log("Banners reset");
}
