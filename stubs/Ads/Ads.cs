// Stand-ins for the ad SDKs the game calls: AdMob through AdmobVNTIS (banner and interstitial), Heyzap
// and LeadBolt. Ad services are not rebuilt here: each call only logs what it would show.
using UnityEngine;

public class AdmobVNTIS : MonoBehaviour
{
	public void showBanner() { Debug.Log("AdMob: banner shown"); }
	public void hideBanner() { Debug.Log("AdMob: banner hidden"); }
}

public class AdmobVNTIS_Interstitial : MonoBehaviour
{
	public void showInterstitial() { Debug.Log("AdMob: interstitial shown"); }
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options) { Debug.Log("Heyzap: started for " + publisherId); }
}

public static class HZInterstitialAd
{
	public static void show(string tag) { Debug.Log("Heyzap: interstitial shown (" + tag + ")"); }
}

/// <summary>Added by name when the game pauses; shows its ad once it starts.</summary>
public class LeadBoltAdding : MonoBehaviour
{
	void Start() { Debug.Log("LeadBolt: ad shown"); }
}
