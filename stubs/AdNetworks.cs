// Stand-ins for the ad networks: the game's network controllers and the Prime31 Chartboost plugin.
// No ad service is reached: each prints what it would show. ADS_NO_FILL, a comma-separated list of
// the network names as the plan spells them, names the networks that have no ad to fill.
using System;
using UnityEngine;

namespace Prime31
{
	public class Chartboost
	{
		public static void showInterstitial(string location){
			AdNetwork.ShowInterstitial("chartboost");
		}
	}
}

/// <summary>
/// Reads ADS_NO_FILL at each call, for all the stand-ins.
/// </summary>
public static class AdNetwork
{
	private static bool HasFill(string network){
		string noFill = Environment.GetEnvironmentVariable("ADS_NO_FILL") ?? string.Empty;
		return Array.IndexOf(noFill.Split(','), network) < 0;
	}

	/// <summary>
	/// Without fill, does what the network's failure callback does in the game.
	/// </summary>
	public static void ShowInterstitial(string network){
		if (HasFill(network)){
			Debug.Log(network + ": shows an interstitial");
		}else{
			Debug.Log(network + ": no interstitial to fill");
			AdsController.instance.ShowNextAd(network);
		}
	}

	public static bool ShowVideo(string network){
		if (!HasFill(network)){
			Debug.Log(network + ": no video to fill");
			return false;
		}
		Debug.Log(network + ": shows a video");
		return true;
	}
}

public class AdMobController : MonoBehaviour
{
	public void ShowAd(){
		AdNetwork.ShowInterstitial("admob");
	}

	public void ShowBanner(){
		Debug.Log("admob: shows a banner");
	}
}

public class HeyZapController
{
	public static HeyZapController instance = new HeyZapController();

	public void ShowAd(){
		AdNetwork.ShowInterstitial("heyzap");
	}

	public bool ShowVideo(){
		return AdNetwork.ShowVideo("heyzap");
	}
}

public class PlayHavenController
{
	public static PlayHavenController instance = new PlayHavenController();

	public void ShowAd(){
		AdNetwork.ShowInterstitial("playhaven");
	}
}

public class ChartboostController
{
	public static ChartboostController instance = new ChartboostController();

	public bool ShowVideo(){
		return AdNetwork.ShowVideo("chartboost");
	}
}

public class TapJoyController
{
	public static TapJoyController instance = new TapJoyController();

	public bool ShowVideoAd(){
		return AdNetwork.ShowVideo("tapjoy");
	}
}

public class UnityAdsController
{
	public static UnityAdsController instance = new UnityAdsController();

	public bool ShowVideoAd(){
		return AdNetwork.ShowVideo("unityads");
	}
}

public class VungleController
{
	public static VungleController instance = new VungleController();

	public bool ShowVideoAd(){
		return AdNetwork.ShowVideo("vungle");
	}
}

public class AdColonyController
{
	public static AdColonyController instance = new AdColonyController();

	public bool ShowVideoAd(){
		return AdNetwork.ShowVideo("adcolony");
	}
}
