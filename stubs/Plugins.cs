// Stand-ins for the ad plugins (AdsManager, Heyzap), the in-app billing plugin (INAB*) and the
// share plugin (SocialNetworks). No ad, store or share service runs here: each writes what it was
// asked, and billing answers every purchase unpaid.
using System;
using UnityEngine;

public class AdsManager
{
	static AdsManager shared;
	public string admobBannerID, admobIntertitialID, UnityAdsId, LeadboltApiKey;
	public bool showBannerAtTop;
	public static AdsManager SharedObject() => shared ?? (shared = new AdsManager());
	internal static void Say(string what) => Engine.Log("ads: " + what);
	public void Initialize() => Say("initialize");
	public void DisableTestMode() => Say("test mode off");
	public void DisableLogger() => Say("logger off");
	public void ShowBanner() => Say(showBannerAtTop ? "show banner at top" : "show banner");
	public void HideBanner() => Say("hide banner");
	public void ShowAdmobInterstitial() => Say("show admob interstitial");
	public void HideAdmobInterstitial() => Say("hide admob interstitial");
	public void HideHeyzapInterstitial() => Say("hide heyzap interstitial");
	public void ShowHeyzapInterstitial() => Say("show heyzap interstitial");
	public void ShowChartboostInterstitial() => Say("show chartboost interstitial");
	public void ShowLeadboltInterstitial() => Say("show leadbolt interstitial");
	public void ShowUnityADS() => Say("show unity ad");
}

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;
		public static void start(string publisherId, int flags) => AdsManager.Say("heyzap start");
		public static void showMediationTestSuite() => AdsManager.Say("heyzap mediation test suite");
	}

	public static class HZInterstitialAd
	{
		public static void show() => AdsManager.Say("show heyzap interstitial");
	}

	public class HZBannerShowOptions
	{
		public const string POSITION_TOP = "top", POSITION_BOTTOM = "bottom";
		public string Position = POSITION_BOTTOM;
	}

	public static class HZBannerAd
	{
		public static void ShowWithOptions(HZBannerShowOptions options) => AdsManager.Say("show heyzap banner at " + options.Position);
		public static void hide() => AdsManager.Say("hide heyzap banner");
	}
}

public enum INABResultCode { BILLING_UNAVAILABLE, OK, ITEM_ALREADY_OWNED }

public class INABResult
{
	public INABResultCode code;
}

public static class INABSListener
{
	public static event Action<string, string> veryficationEvent;
	public static event Action<INABResult> getBuyIntentFailEvent;
	internal static void Failed(INABResult result) => getBuyIntentFailEvent?.Invoke(result);
}

public static class INABManager
{
	public static void initialize(string publicKey) => Engine.Log("billing: initialize");
	public static void buyProduct(string sku)
	{
		var result = new INABResult();
		Engine.Log($"billing: buy {sku}: {result.code}, not paid");
		INABSListener.Failed(result);
	}
}

public static class SocialNetworks
{
	public static void ShareURL(string text, string url) => Engine.Log($"share: {text} {url}");
}
