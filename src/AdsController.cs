/*
 * Keeps one persistent instance that builds named ad placements for interstitials, banners and one
 * video slot. At startup it downloads a JSON ad configuration and fills each placement's list of
 * ad networks with their showtimes and priorities. If the download errors or runs past ten
 * seconds, each placement instead gets a single admob entry, or chartboost for video. Once the
 * placements are filled, loadGame loads scene 1, so the game moves on only after the ads are
 * configured. At play time ShowAd, ShowBanner and ShowVideo ask a placement for its current
 * network through GetAd and hand off to that network's controller.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class AdsController : MonoBehaviour
{
	/// <summary>
	/// Address of the JSON read by DownloadJson; decodeJson expects top-level keys named after the
	/// placements plus a "video" key.
	/// </summary>
	private static readonly string url = "http://api.adconfig.example/ads/com_zaltario_rescuehelicopter/android.json";

	//Interstitials Placements
	public static AdPlacement main_menu;
	public static AdPlacement pause_menu;
	public static AdPlacement become_active;
	public static AdPlacement game_over;
	
	/// <summary>
	/// Set by ShowAd before dispatch; ShowNextAd asks this placement for the fallback network, so
	/// it must point at the placement shown last.
	/// </summary>
	public static AdPlacement currentInterstitial;

	//Video Placements
	private AdPlacement videoPlacement;
	/// <summary>
	/// Always reassigned to videoPlacement before use, since there is a single video placement.
	/// </summary>
	private AdPlacement currentVideo;
	
	//Banner Placements
	public static AdPlacement main_menu_banner;
	public static AdPlacement pause_menu_banner;
	public static AdPlacement become_active_banner;
	public static AdPlacement game_over_banner;
	
	public static AdPlacement currentBanner;
	
	//Placeholder for the singleton instance.   
	public static AdsController instance = null;

	/// <summary>
	/// Becomes true only after the placements are filled, from JSON or from the backups; loadGame
	/// waits on it.
	/// </summary>
	private bool downloaded = false;

	private string jsonString;

	/// <summary>
	/// Only the first instance survives scene loads, builds the static placements and starts the
	/// download. Any later copy destroys its own GameObject, so this setup runs once.
	/// </summary>
	void Awake()
	{
		//If no instance exists yet:
		if (instance == null){
			//Set instance to our static variable.   
			DontDestroyOnLoad(this.gameObject);
			instance = this;
	
			//interstials
			main_menu = new AdPlacement();
			main_menu.name = "main_menu";
			
			pause_menu = new AdPlacement();
			pause_menu.name = "pause_menu";
			
			game_over = new AdPlacement();
			game_over.name = "game_over";
			
			become_active = new AdPlacement();
			become_active.name = "become_active";
			
			//videos
			videoPlacement = new AdPlacement();
			videoPlacement.name = "video";
			
			//banners
			main_menu_banner = new AdPlacement();
			// Banner placements reuse the interstitial names, so decodeBanner reads the same JSON
			// key but looks in its "banners" child.
			main_menu_banner.name = "main_menu";
			
			pause_menu_banner = new AdPlacement();
			pause_menu_banner.name = "pause_menu";
			
			become_active_banner = new AdPlacement();
			become_active_banner.name = "become_active";
			
			game_over_banner = new AdPlacement();
			game_over_banner.name = "game_over";
			
			StartCoroutine("DownloadJson");
		}
		else{
			Destroy(this.gameObject);
		}
	}

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}

	//interstitials
	public void ShowAd(AdPlacement placement){
		// Both checks run before currentInterstitial changes, so a skipped ad leaves the previous
		// placement as the fallback source.
		if (SingletonBehaviour<GameManager>.instance.removeAds) return;
		if (!placement.IsFrequencyToShow()) return;
		currentInterstitial = placement;
		string ad = currentInterstitial.GetAd();
		ShowAd(ad);
	}
	
	private void ShowAd(string ad){
		// An empty name shows nothing. A name that matches no branch also falls through without
		// showing anything.
		if (ad == string.Empty) return;
		
		//Show Interstitional
		print("DebugAds ShowAd: "+ad);
		if (ad == "chartboost"){
			Chartboost.showInterstitial("None");
			//show interstitial
		}else if (ad == "admob"){
			SingletonBehaviour<AdMobController>.instance.ShowAd();
			//show
		}else if (ad == "heyzap"){
			HeyZapController.instance.ShowAd();
		}else if (ad == "playhaven"){
			PlayHavenController.instance.ShowAd();
		}
	}
	
	/// <summary>
	/// Needs ShowAd to have run first, because it asks currentInterstitial for the entry that
	/// follows the failed network.
	/// </summary>
	public void ShowNextAd(string ad){
		
		//the ad in the json is not available/initialized right away we should
		//show the next in line if there is one
		string next_ad = currentInterstitial.getNextAd(ad);
		
		print("DebugAds error showing "+ad+". ShowNextAd: "+next_ad);
		
		print("AdManager: "+ad+" Not available. Getting next ad: "+next_ad);
		ShowAd(next_ad);
	}
	
	//videos
	public bool ShowVideo(){
		currentVideo = videoPlacement;
		string ad = currentVideo.GetAd();
		return ShowVideo(ad);
	}
	
	/// <summary>
	/// Each known network is tried through its controller, and a false result hands off to
	/// ShowNextVideoAd, which calls back here. If getNextAd gives vungle after chartboost, a failed
	/// chartboost call returns vungle's result. A name matching no branch returns false and ends
	/// the chain.
	/// </summary>
	private bool ShowVideo(string ad){
		//Display Video ad
		print("DebugAds ShowVideo: "+ad);
		if (ad == "chartboost"){
			if (ChartboostController.instance.ShowVideo()){
				//show chartboost
				return true;
			} else {
				return ShowNextVideoAd("chartboost");
			}
		}else if (ad == "heyzap"){
			if (HeyZapController.instance.ShowVideo()){
				
				return true;
			} else {
				return ShowNextVideoAd("heyzap");
			}
		}else if (ad == "tapjoy"){
			if (TapJoyController.instance.ShowVideoAd()){
				//show tapjoy
				return true;
			} else {
				return ShowNextVideoAd("tapjoy");
			}
		}else if (ad == "unityads"){
			if (UnityAdsController.instance.ShowVideoAd()){
				//show unityads
				return true;
			} else {
				return ShowNextVideoAd("unityads");
			}
		}else if (ad == "vungle"){
			if (VungleController.instance.ShowVideoAd()){
				//show vungle
				return true;
			} else {
				return ShowNextVideoAd("vungle");
			}
		}else if (ad == "adcolony"){
			if (AdColonyController.instance.ShowVideoAd()){
				//show adcolony
				return true;
			} else {
				return ShowNextVideoAd("adcolony");
			}
		}
		return false;
	}
	
	public bool ShowNextVideoAd(string ad){
		
		// Resets the lookup to the single video placement, even when this is called from outside a
		// ShowVideo chain.
		currentVideo = videoPlacement;
		//the ad in the json is not available/initialized right away we should
		//show the next in line if there is one
		string next_ad = currentVideo.getNextAd(ad);
		
		print("DebugAds error showing "+ad+". ShowNextVideo: "+next_ad);
		
		print("AdManager Video: "+ad+" Not available. Getting next ad: "+next_ad);
		return ShowVideo(next_ad);
	}

	//banner
	
	public void ShowBanner(AdPlacement placement){
		if (SingletonBehaviour<GameManager>.instance.removeAds) return;
		if (!placement.IsFrequencyToShow()) return;
		currentBanner = placement;
		string ad = currentBanner.GetAd();
		ShowBanner(ad);
	}
	
	/// <summary>
	/// Only admob has a banner path; any other network name for a banner placement shows nothing.
	/// </summary>
	private void ShowBanner(string ad){
		if (ad == "admob"){
			SingletonBehaviour<AdMobController>.instance.ShowBanner();
		}
	}


	private IEnumerator DownloadJson()
	{
		WWW www = new WWW(url);
		
		//fall back to the backup ads when the download takes too long
		float elapsedTime = 0.0f;
		// Once 10 seconds are reached, the backup plan is applied and the download is left unread.
		while (!www.isDone)
		{
			// Time.deltaTime is scaled frame time, so the ten-second limit follows game time
			// rather than the wall clock.
			elapsedTime += Time.deltaTime;	
			if(elapsedTime >= 10.0f){	
				SetBackupAds();
				yield break;
			}
			yield return null;
		}

		jsonString = www.text;
		
		// A finished request with error text also falls back to the backups. Only a response
		// without an error is parsed.
		if(!string.IsNullOrEmpty(www.error))
		{
			Debug.Log(www.error);
			SetBackupAds();
		}else{
			print("Downloading json Done");
			print(jsonString);
			decodeJson();
			// decodeJson has already started loadGame, which yields while this flag is false, so
			// the scene loads on a later frame.
			downloaded = true;
		}
	}
	
	/// <summary>
	/// Fills every placement from the downloaded text. Video entries come straight from the
	/// top-level "video" object, and each placement is sorted once all its networks are set.
	/// </summary>
	private void decodeJson(){
		
		JSONObject json = new JSONObject(jsonString);
		
		//interstitials
		decodeInterstitial(json, main_menu);
		decodeInterstitial(json, pause_menu);
		decodeInterstitial(json, become_active);
		decodeInterstitial(json, game_over);

		//videos
		JSONObject video_json = json.GetField("video");
		decodeAd("tapjoy",video_json,videoPlacement); 
		decodeAd("adcolony",video_json,videoPlacement);
		decodeAd("vungle",video_json,videoPlacement);
		decodeAd("unityads",video_json,videoPlacement);
		decodeAd("chartboost",video_json,videoPlacement);
		decodeAd("heyzap",video_json,videoPlacement);
		
		videoPlacement.use_showtimes = video_json.GetField("use_showtimes").b;
		
		videoPlacement.SortAds();


		//banners
		decodeBanner(json, main_menu_banner);
		decodeBanner(json, pause_menu_banner);
		decodeBanner(json, become_active_banner);
		decodeBanner(json, game_over_banner);
		
		// Started before DownloadJson sets downloaded, so loadGame's first step yields.
		StartCoroutine("loadGame");
	}
	
	//for the interstitials
	private void decodeInterstitial(JSONObject j, AdPlacement placement){
		// A placement missing from the JSON, or without an "interstitials" child, gets one admob
		// entry with 2 showtimes and priority 0, the same as in SetBackupAds.
		if(!j.HasField(placement.name)){
			placement.SetAd("admob",2,0 );
			placement.SortAds();
			return;
		}
		
		if(!j.GetField(placement.name).HasField("interstitials")){
			placement.SetAd("admob",2,0);
			placement.SortAds();
			return;
		}
		
		JSONObject json = j.GetField(placement.name).GetField("interstitials");
		decodeAd("chartboost",json,placement); 
		decodeAd("admob",json,placement);
		decodeAd("heyzap",json,placement);
		decodeAd("playhaven",json,placement);
		
		// The JSON number is a float and the cast truncates it, so 3.7 becomes 3.
		placement.frequency = (int)json.GetField("frequency").n;
		
		placement.use_showtimes = json.GetField("use_showtimes").b;
		
		placement.SortAds();
	}
	
	
	//banners
	private void decodeBanner(JSONObject j, AdPlacement placement){
		// Same fallback as for interstitials, applied when the key or its "banners" child is
		// missing.
		if(!j.HasField(placement.name)){
			placement.SetAd("admob",2,0 );
			placement.SortAds();
			return;
		}
		
		if(!j.GetField(placement.name).HasField("banners")){
			placement.SetAd("admob",2,0);
			placement.SortAds();
			return;
		}
		
		JSONObject json = j.GetField(placement.name).GetField("banners");
		decodeAd("admob",json,placement); 
		
		placement.frequency = (int)json.GetField("frequency").n;
		
		placement.use_showtimes = json.GetField("use_showtimes").b;
		
		placement.SortAds();
	}
	
	
	
	/// <summary>
	/// Reads showtimes and priority for one network. A priority of 0 or below leaves the network
	/// out, so {"showtimes":2,"priority":0} is skipped while {"showtimes":2,"priority":1} adds it
	/// with 2 showtimes.
	/// </summary>
	private void decodeAd(string adname, JSONObject json, AdPlacement place){
		//means its not null, i.e. got something
		if (!json.GetField(adname).IsNull){
			int s = (int)json.GetField(adname).GetField("showtimes").n;
			int p = (int)json.GetField(adname).GetField("priority").n;
			if (p > 0){ // priority 0 is off
				place.SetAd(adname,s,p);
			}
		}
	}
	
	
	
	private void accessData(JSONObject obj)
	{
		switch(obj.type)
		{
		case JSONObject.Type.OBJECT:
			
			for(int i = 0; i < obj.list.Count; i++)
			{
				string key = obj.keys[i];
				JSONObject j = obj.list[i];
				Debug.Log(key);
				accessData(j);
			}
			break;
		case JSONObject.Type.ARRAY:
			foreach(JSONObject j in obj.list)
			{
				accessData(j);
			}
			break;
		case JSONObject.Type.STRING:
			Debug.Log(obj.str);
			break;
		case JSONObject.Type.NUMBER:
			Debug.Log(obj.n);
			break;
		case JSONObject.Type.BOOL:
			Debug.Log(obj.b);
			break;
		case JSONObject.Type.NULL:
			Debug.Log("NULL");
			break;
		}
	}
	
	
	/// <summary>
	/// Yields one frame at a time until downloaded is true, then loads build index 1 with the
	/// legacy LoadLevel call.
	/// </summary>
	private IEnumerator loadGame(){

		while(!downloaded)
		{
			yield return null;
		}
		
		Application.LoadLevel(1);
	}
	
	/// <summary>
	/// Gives every placement exactly one network. downloaded is set before loadGame starts, so the
	/// scene load runs on the coroutine's first step without waiting a frame.
	/// </summary>
	private void SetBackupAds(){
		//this are the backup ads to use in case the download fails or error parsing json

		main_menu.SetAd("admob", 2, 0);
		main_menu.SortAds();
		
		pause_menu.SetAd("admob", 2, 0);
		pause_menu.SortAds();
		
		become_active.SetAd("admob", 2, 0);
		become_active.SortAds();
		
		game_over.SetAd("admob", 2, 0);
		game_over.SortAds();
		
		//banners
		main_menu_banner.SetAd("admob", 2, 0);
		main_menu_banner.SortAds();
		
		pause_menu_banner.SetAd("admob", 2, 0);
		pause_menu_banner.SortAds();
		
		become_active_banner.SetAd("admob", 2, 0);
		become_active_banner.SortAds();
		
		game_over_banner.SetAd("admob", 2, 0);
		game_over_banner.SortAds();
		
		//video
		videoPlacement.SetAd("chartboost",2,0);

		videoPlacement.SortAds();

		
		downloaded = true;

		StartCoroutine("loadGame");
	}
}
