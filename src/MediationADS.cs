using UnityEngine;
using Heyzap;

/// <summary>
/// Button handlers that forward to Heyzap or to the shared AdsManager.
/// </summary>
public class MediationADS : MonoBehaviour 
{
	
	AdsManager manager;

	void Start () 
	{
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		// The IDs and banner position are assigned before Initialize is called, so they are in
		// place when it runs.
		manager=AdsManager.SharedObject();//get Instance of AdManager

		manager.admobBannerID = "YOUR_ADMOB_BANNER_ID";//Banner key for admob
		manager.showBannerAtTop = true;//show banner at top of screen
		manager.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";//interstitial Ad key for admob
		manager.LeadboltApiKey="YOUR_LEADBOLT_API_KEY";//LeadBolt Api key

		manager.Initialize();

	}
	


	void Update () 
	{
	
	}



	public void MediationAD()
	{
		HeyzapAds.showMediationTestSuite();//Call to mediation 
	}

	public void InterstitialAD()
	{
		HZInterstitialAd.show ();//call to interstitial for HeyzapAds
	}

	public void Mediationbanner()
	{
		HZBannerShowOptions showOptions = new HZBannerShowOptions();
		// Placed at the top, matching showBannerAtTop for the AdMob banner.
		showOptions.Position = HZBannerShowOptions.POSITION_TOP;
		HZBannerAd.ShowWithOptions(showOptions);
	}

	public void HideMediationbanner()
	{
		HZBannerAd.hide ();
	}

	public void AdmobInterstital()
	{
		AdsManager.SharedObject().ShowAdmobInterstitial();//Call Admob interstitial
	}

	public void HideAdmobInterstitial()
	{
		AdsManager.SharedObject().HideAdmobInterstitial();//hide interstitial
	}

	public void Admobbanner()
	{
		AdsManager.SharedObject().ShowBanner();//show admob banner
	}

	public void HideAdmobbanner()
	{
		AdsManager.SharedObject().HideBanner();
	}

	public void ChartboostInterstital()
	{
		AdsManager.SharedObject().ShowChartboostInterstitial();//call to chartboost interstitial
	}

	public void LeadboltInterstital()
	{
		AdsManager.SharedObject().ShowLeadboltInterstitial();//call to leadbolt interstitial
	}

	public void HeyzapInterstital()
	{
		AdsManager.SharedObject().ShowHeyzapInterstitial();//call to heyzap interstitial
	}

	public void unityAd()
	{
		AdsManager.SharedObject().ShowUnityADS();//call to unity Ad
	}
}
