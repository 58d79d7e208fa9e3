// Stand-in for the MoPub ad service: the ad unit ids and locations the game passes, and an
// interstitial that shows on the console once loaded. No ad network is reached.
using System;
using System.Collections.Generic;

public static class MoPubAds
{
    public const string _interstitialOnStartId = "interstitial-on-start";
    public const string _interstitialOnGpEndId = "interstitial-on-gameplay-end";
    public const string _interstitialOnPause = "interstitial-on-pause";
    public const string _interstitialOnPauseReturn = "interstitial-on-pause-return";
    public const string _locMainMenuScene = "MainMenuScene";
    public const string _locGameOver = "GameOver";
    public const string _locGamePauseRestart = "GamePauseRestart";
    public const string _locGamePauseReturn = "GamePauseReturn";

    static readonly HashSet<string> loaded = new HashSet<string>();

    public static void loadAd(string adUnitId, string location) { loaded.Add(adUnitId); }

    /// <summary>Shows a loaded interstitial once; one not loaded shows nothing.</summary>
    public static void showAd(string adUnitId, string location)
    {
        if (loaded.Remove(adUnitId)) Console.WriteLine("[ad] interstitial " + adUnitId + " at " + location);
    }

    public static void hideBanner(bool hide) { }

    public static void showLogs(bool show) { }
}
