using UnityEngine;

//to be attached to your game object that is using ourAds
public class OurAdController : MonoBehaviour {

	//create private instances for the ads you want to run
	AdmobVNTIS_Interstitial admobinter;
	AdmobVNTIS banner;

	// Use this for initialization
	void Start () {

		//heyzap initialize
		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		// Find returns null if no object has this exact name, so the cast and the hideBanner call
		// below fail; both scene objects must exist before Start runs.
		banner = (AdmobVNTIS)GameObject.Find ("AdmobVNTISObject").GetComponent ("AdmobVNTIS");
		admobinter = (AdmobVNTIS_Interstitial)GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent ("AdmobVNTIS_Interstitial");

		//sample for banner visibility control
		banner.hideBanner ();
	}

	/// <summary>
	/// Not called inside this class; meant to be triggered by name, e.g. SendMessage or a UI event.
	/// </summary>
	void ShowHeyZap(){
		HZInterstitialAd.show ("default");	
		Debug.Log("Heyzap Called");
	}

	void HideAdmobBanner(){
		banner.hideBanner ();
	}

	void AdmobInterShow(){
		Debug.Log ("Interstitial Called");
		admobinter.showInterstitial ();
	}

	void ShowAdmobBanner(){
		banner.showBanner ();
	}
}
