/*
 * On scene start, loads the main-menu interstitial and starts Heyzap mediation; Show later
 * displays that same interstitial, so it relies on Start's load.
 */
using UnityEngine;
using UnityEngine.UI;
using Heyzap;

public class MainMenuAds : MonoBehaviour {

	public Text my_text;

	// Use this for initialization
	void Start () {

        MoPubAds.loadAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);
        MoPubAds.showLogs(true);
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 1);
        HeyzapAds.ShowMediationTestSuite();

    }
	
	public void Show () {
        MoPubAds.showAd(MoPubAds._interstitialOnStartId, MoPubAds._locMainMenuScene);


    }
}
