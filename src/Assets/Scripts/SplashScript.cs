/*
 * Loads a bottom banner ad, then switches to the Menu scene after one second.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class SplashScript : MonoBehaviour {

	void Start () {
        Invoke("goMenu", 1f);

        BannerView bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.Banner, AdPosition.Bottom);
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
	}

    private void goMenu()
    {
        Application.LoadLevel("Menu");
    }
}
