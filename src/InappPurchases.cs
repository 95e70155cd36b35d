/*
 * Starts the in-app billing service with the set public key and, when a purchase verification
 * event arrives, grants the reward for the product last requested. Buy stores the requested SKU in
 * btn_id so that the later verification callback knows what to credit. OnEnable and OnDisable
 * attach and detach the listener handlers. The ad-free state lives in PlayerPrefs under "adfree";
 * when it is 1, Start and verify dim the ads button to alpha 50/255 and hide the buy button.
 */
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 618

public class InappPurchases : MonoBehaviour 
{
	public GameObject buybtn;
	string btn_id;
	public Image ads_btn;

	public Text cash;

	public string publicKey="YOUR_BILLING_PUBLIC_KEY";

	
	void Start () 
	{



		INABManager.initialize(publicKey);//- Initializes the service | 


		if(PlayerPrefs.GetInt ("adfree", 0) == 1)
		{


			ads_btn = ads_btn.GetComponent<Image> ();
			Color tempcolor = ads_btn.color;

			tempcolor.a = 50f / 255f;

			ads_btn.color = tempcolor;


			buybtn.SetActive (false);

		}

	}
	

	void OnEnable() 
	{
		INABSListener.veryficationEvent += verification;
		INABSListener.getBuyIntentFailEvent += verification_fail;
	}

	
	void OnDisable() 
	{
		INABSListener.veryficationEvent -= verification;
		// Detaching here stops a disabled or destroyed object from still receiving purchase
		// events.
		INABSListener.getBuyIntentFailEvent -= verification_fail;
	}
	public void Buy(string sku)
	{
		print("CAll Buy ");
		INABManager.buyProduct (sku);		//Buys a product

		// btn_id is a single field, so a second Buy before verification overwrites the first SKU
		// and only the newer one is credited.
		btn_id=sku;
	}

	void verify()
	{

		INABResult result = new INABResult ();
		if(result.code.ToString().Contains("OK") || result.code.ToString().Contains("ITEM_ALREADY_OWNED"))
		{
			if( btn_id == "remove_ads")
			{
				PlayerPrefs.SetInt ("adfree",1);
				PlayerPrefs.Save ();


				AdsManager.SharedObject().HideBanner();

				AdsManager.SharedObject().HideAdmobInterstitial();

				AdsManager.SharedObject().HideHeyzapInterstitial();


				if(PlayerPrefs.GetInt ("adfree", 0) == 1)
				{
					

					ads_btn = ads_btn.GetComponent<Image> ();
					Color tempcolor = ads_btn.color;

					tempcolor.a = 50f / 255f;

					ads_btn.color = tempcolor;

					buybtn.SetActive (false);



				}





			}
			if(btn_id=="buy_cash2")
			{

				// This pack adds 21000 to the saved total and also sets adfree, so it removes ads
				// the same way remove_ads does.
				PlayerPrefs.SetInt ("totalcash",PlayerPrefs.GetInt("totalcash",0)+21000);
				PlayerPrefs.Save ();
				PlayerPrefs.SetInt ("adfree",1);
				cash.text=""+PlayerPrefs.GetInt("totalcash");
				PlayerPrefs.Save ();

				AdsManager.SharedObject().HideBanner();

				AdsManager.SharedObject().HideAdmobInterstitial();

				AdsManager.SharedObject().HideHeyzapInterstitial();

				if(PlayerPrefs.GetInt ("adfree", 0) == 1)
				{
					

					ads_btn = ads_btn.GetComponent<Image> ();
					Color tempcolor = ads_btn.color;

					tempcolor.a = 50f / 255f;

					ads_btn.color = tempcolor;

					buybtn.SetActive (false);



				}
			}

			if(btn_id=="buy_cash1")
			{
				
				// Adds 9000 to the saved total, for example 500 becomes 9500, and the cash label
				// shows the new value.
				PlayerPrefs.SetInt ("totalcash",PlayerPrefs.GetInt("totalcash",0)+9000);
				cash.text=""+PlayerPrefs.GetInt("totalcash");
				PlayerPrefs.Save ();

			}
	     
		}

		
	}

	void verification( string data, string signature)
	{
		verify ();
	}

	void verification_fail(INABResult na ){

	}
}
