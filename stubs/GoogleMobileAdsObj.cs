// Stand-in for the Google Mobile Ads (AdMob) script on the object "GoogleMobileAdsObj": no ad is shown, each request is reported.
using UnityEngine;

public class GoogleMobileAdsObj : MonoBehaviour
{
	void ShowInterstitial()
	{
		Engine.Report("AdMob interstitial");
	}

	void ShowBanner()
	{
		Engine.Report("AdMob banner shown");
	}

	void HideBanner()
	{
		Engine.Report("AdMob banner hidden");
	}
}
