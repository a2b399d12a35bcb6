// The start: plays the engine's part as the first scene does, a GameObject with AdsController and
// frames in real time until scene 1 loads, then makes the call a game screen makes for each argument:
// video, a banner placement (main_menu_banner), or an interstitial placement (main_menu).
using System.Diagnostics;
using System.Threading;
using UnityEngine;

new GameObject("AdsController").AddComponent<AdsController>();
Stopwatch clock = Stopwatch.StartNew();
while (Application.loadedLevel != 1){
	Thread.Sleep(20);
	MonoBehaviour.RunFrame((float)clock.Elapsed.TotalSeconds);
	clock.Restart();
}

foreach (string arg in args){
	if (arg == "video"){
		UnityEngine.Debug.Log("ShowVideo: " + AdsController.instance.ShowVideo());
		continue;
	}
	AdPlacement placement = (AdPlacement)typeof(AdsController).GetField(arg).GetValue(null);
	if (arg.EndsWith("_banner")){
		AdsController.instance.ShowBanner(placement);
	}else{
		AdsController.instance.ShowAd(placement);
	}
}
