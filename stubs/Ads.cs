// Stand-ins for the ad and analytics plug-ins: each call logs a line.
using UnityEngine;

public class AdmobAd
{
    public static AdmobAd Instance() => new();

    public void LoadInterstitialAd(bool value) => PlayerPrefs.SetInt("Interstitial Ready", 1);

    public void ShowInterstitialAd()
    {
        Debug.Log("Interstitial shown");
        PlayerPrefs.SetInt("Interstitial Ready", 0);
    }
}

public class GoogleAnalyticsV3 : Object
{
    public static GoogleAnalyticsV3 instance = new();

    public void LogScreen(string title) => Debug.Log("Analytics screen: " + title);
}

public class IAS_Manager
{
    public static IAS_Manager Instance = new();

    public void ResetMainBanners() => Debug.Log("Banners reset");
}
