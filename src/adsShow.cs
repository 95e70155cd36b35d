/*
 * Drives a loading screen: Awake starts Heyzap and configures and initializes the shared ads
 * manager, then schedules an interstitial after six seconds and an async load of the Menu scene
 * after eight. Each frame, Update copies the load progress into the slider until the load reports
 * done.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Heyzap;

public class adsShow : MonoBehaviour
{
    public Slider slider;
    AsyncOperation asyncOp;
	public bool is_splash;

    void Awake()
    {
        HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

        AdsManager ads = AdsManager.SharedObject();

        ads.admobBannerID = "YOUR_ADMOB_BANNER_ID";
        ads.admobIntertitialID = "YOUR_ADMOB_INTERSTITIAL_ID";

        ads.UnityAdsId = "YOUR_UNITY_ADS_ID";

        ads.showBannerAtTop = false;

        ads.DisableTestMode();

        ads.DisableLogger();

        ads.Initialize();

		Invoke ("load_level", 8f);

		Invoke ("Banner", 6f);
    }

	void Update () 
	{
		if (asyncOp != null && asyncOp.isDone != true) {
			slider.value = asyncOp.progress;
			print ("asyncOp.progress; " + asyncOp.progress);
		}
	}

	void load_level() {
		StartCoroutine ("LoadLevel");
	}

	//商用加载主场景
	IEnumerator LoadLevel() {
		asyncOp = Application.LoadLevelAsync("Menu");
		yield return null;
	}

	/// <summary>
	/// Static, so the interstitial is requested at most once per run, even if this component is
	/// created again.
	/// </summary>
	public static bool ads = true;
	public void Banner()
    {
		// An unset adfree key reads as 0, so ads show unless a non-zero value was stored.
		if (PlayerPrefs.GetInt ("adfree") == 0 && ads) {

			ads = false;
			AdsManager.SharedObject ().ShowAdmobInterstitial ();

			print ("inter");

		}
    }
	
}
