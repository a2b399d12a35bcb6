/*
 * Holds static configuration for the game's store, analytics, ad, video-sharing and leaderboard
 * plugins. It defines an enum of shop items and per-platform maps from each item to its store
 * product identifier. It also holds per-network app IDs, keys and secrets, and maps from game
 * modes to leaderboard identifiers. Nothing here is computed: every value is a read-only static
 * set when the class is first used. The iOS and Android product maps cover the same seven items,
 * with reverse-domain identifiers on iOS and short names on Android.
 */
using System.Collections.Generic;
using Prime31;

public class PluginsConfiguration
{
	/// <summary>
	/// Keys for both product maps, and every member has an entry in each. The member order sets the
	/// int values, modeBaby 0 through modeAll 6, so reordering changes those values. A new member
	/// needs an entry in both maps, or a lookup through the indexer throws KeyNotFoundException.
	/// </summary>
	public enum ShopItems
	{
		modeBaby,
		modeFun,
		modeKids,
		removeAds,
		protection,
		unlockLevel,
		modeAll,
	}

	//Google Play
	public static readonly string googleIAPKey = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	//products
	public static readonly Dictionary<PluginsConfiguration.ShopItems, string> shopProductsIOS = new Dictionary<ShopItems, string>{
		{PluginsConfiguration.ShopItems.modeBaby,"com.zaltario.rescuehelicopter.mode_baby"},
		{PluginsConfiguration.ShopItems.modeFun, "com.zaltario.rescuehelicopter.mode_fun"},
		{PluginsConfiguration.ShopItems.modeKids, "com.zaltario.rescuehelicopter.mode_kids"},
		{PluginsConfiguration.ShopItems.modeAll, "com.zaltario.rescuehelicopter.mode_all"},
		{PluginsConfiguration.ShopItems.removeAds, "com.zaltario.rescuehelicopter.removeads"},
		{PluginsConfiguration.ShopItems.protection, "com.zaltario.rescuehelicopter.protection"},
		{PluginsConfiguration.ShopItems.unlockLevel, "com.zaltario.rescuehelicopter.unlock_level"},
	};
	//products
	public static readonly Dictionary<PluginsConfiguration.ShopItems, string> shopProductsAndroid = new Dictionary<ShopItems, string>{
		{PluginsConfiguration.ShopItems.modeBaby,"mode_baby"},
		{PluginsConfiguration.ShopItems.modeFun, "mode_fun"},
		{PluginsConfiguration.ShopItems.modeKids, "mode_kids"},
		{PluginsConfiguration.ShopItems.modeAll, "mode_all"},
		{PluginsConfiguration.ShopItems.removeAds, "removeads"},
		{PluginsConfiguration.ShopItems.protection, "protection"},
		{PluginsConfiguration.ShopItems.unlockLevel, "unlock_level"},
	};

	//flurry
	public static readonly string flurryIOSKey = "YOUR_FLURRY_IOS_KEY";
	/// <summary>
	/// Analytics keys come as an iOS and Android pair; callers choose the one for the current
	/// platform.
	/// </summary>
	public static readonly string flurryAndroidKey = "YOUR_FLURRY_ANDROID_KEY";

	//Vungle
	public static readonly string vungleIOSId = "YOUR_VUNGLE_IOS_ID";
	public static readonly string vungleAndroidId = "YOUR_VUNGLE_ANDROID_ID";

	//NextPeer
	public static readonly string nextpeerIOSKey = "YOUR_NEXTPEER_IOS_KEY";
	public static readonly string nextpeerAndroidKey = "YOUR_NEXTPEER_ANDROID_KEY";

	//AdMob
	public static readonly string adMobPublisherId = "YOUR_ADMOB_PUBLISHER_ID";
	/// <summary>
	/// Each platform has one unit ID and one interstitial ID, alongside the shared publisher ID
	/// above.
	/// </summary>
	public static readonly string adMobAndroidUnitId = "YOUR_ADMOB_ANDROID_UNIT_ID";
	public static readonly string adMobIOSUnitId = "YOUR_ADMOB_IOS_UNIT_ID";
	public static readonly string adMobAndroidInterstitialId = "YOUR_ADMOB_ANDROID_INTERSTITIAL_ID";
	public static readonly string adMobIOSInterstitialId = "YOUR_ADMOB_IOS_INTERSTITIAL_ID";

	//InMobi
	public static readonly string InMobiAppIDiOS = "YOUR_INMOBI_IOS_APP_ID";
	public static readonly string InMobiAppIDAndroid = "";

	//MobileCore
	public static readonly string MobileCoreDevHash = "YOUR_MOBILECORE_DEV_HASH";

	//Supersonic
	public static readonly string SupersoniciOSAppID = "YOUR_SUPERSONIC_IOS_APP_ID";
	public static readonly string SupersonicAndroidAppID = "";

	//AdColony
	public static readonly string adColonyAppVersion = "1.0";
	/// <summary>
	/// AdColony takes an app ID and a zone ID per platform, plus the shared version string above.
	/// </summary>
	public static readonly string adColonyAndroidAppId = "YOUR_ADCOLONY_ANDROID_APP_ID";
	public static readonly string adColonyAndroidZoneId = "YOUR_ADCOLONY_ANDROID_ZONE_ID";
	public static readonly string adColonyIOSAppId = "YOUR_ADCOLONY_IOS_APP_ID";
	public static readonly string adColonyIOSZoneId = "YOUR_ADCOLONY_IOS_ZONE_ID";

	//Everyplay
	public static readonly string everyplayRedirectURI = "https://m.everyplay.com/auth";
	/// <summary>
	/// Read together with the redirect URI above as one client setup: URI, client ID and secret.
	/// </summary>
	public static readonly string everyplayClientId = "YOUR_EVERYPLAY_CLIENT_ID";
	public static readonly string everyplaySecret = "YOUR_EVERYPLAY_SECRET";

	//TapJoy
	public static readonly string tapJoyIOSId = "YOUR_TAPJOY_IOS_ID";
	/// <summary>
	/// TapJoy needs an ID and secret pair on each platform.
	/// </summary>
	public static readonly string tapJoyIOSSecret = "YOUR_TAPJOY_IOS_SECRET";
	public static readonly string tapJoyAndroidId = "YOUR_TAPJOY_ANDROID_ID";
	public static readonly string tapJoyAndroidSecret = "YOUR_TAPJOY_ANDROID_SECRET";

	//Chartboost
	public static readonly string chartboostIOSId = "YOUR_CHARTBOOST_IOS_ID";
	/// <summary>
	/// Chartboost likewise takes an ID and signature per platform.
	/// </summary>
	public static readonly string chartboostIOSSiganture = "YOUR_CHARTBOOST_IOS_SIGNATURE";
	public static readonly string chartboostAndroidId = "YOUR_CHARTBOOST_ANDROID_ID";
	public static readonly string chartboostAndroidSignature = "YOUR_CHARTBOOST_ANDROID_SIGNATURE";

	//HeyZap
	public static readonly string HeyZapPublisherID = "YOUR_HEYZAP_PUBLISHER_ID";

	//UnityAds
	public static readonly string UnityAdsGameIDAndroid = "YOUR_UNITYADS_ANDROID_GAME_ID";
	/// <summary>
	/// UnityAds takes only a game ID per platform.
	/// </summary>
	public static readonly string UnityAdsGameIDiOS = "YOUR_UNITYADS_IOS_GAME_ID";

	//Playhaven
	public static readonly string PlayhavenandroidAppToken = "YOUR_PLAYHAVEN_ANDROID_TOKEN";
	/// <summary>
	/// Playhaven takes a token and secret per platform.
	/// </summary>
	public static readonly string PlayhavenandroidAppSecret = "YOUR_PLAYHAVEN_ANDROID_SECRET";
	public static readonly string PlayhaveniosAppToken = "YOUR_PLAYHAVEN_IOS_TOKEN";
	public static readonly string PlayhaveniosAppSecret = "YOUR_PLAYHAVEN_IOS_SECRET";

	//leaderboards
	public static readonly Dictionary<GameManager.GameModes, string> googlePlayLeaderboards = new Dictionary<GameManager.GameModes, string>{
		{ GameManager.GameModes.normal, "normal"},
		{ GameManager.GameModes.fun, "fun"},
		{ GameManager.GameModes.kids, "kids"},
		{ GameManager.GameModes.baby, "baby"},
	};

	/// <summary>
	/// Holds the same four modes and identifiers as googlePlayLeaderboards, as a separate
	/// dictionary. A lookup for any mode outside these four throws KeyNotFoundException through the
	/// indexer.
	/// </summary>
	public static readonly Dictionary<GameManager.GameModes, string> gameCenterLeaderboards = new Dictionary<GameManager.GameModes, string>{
		{ GameManager.GameModes.normal, "normal"},
		{ GameManager.GameModes.fun, "fun"},
		{ GameManager.GameModes.kids, "kids"},
		{ GameManager.GameModes.baby, "baby"}
	};
}
