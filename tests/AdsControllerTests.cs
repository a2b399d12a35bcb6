using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts AdsController as the first scene holds it, against a loopback plan server that
/// answers as the test needs, and reads what shows from standard output.
/// </summary>
public class AdsControllerTests : IDisposable
{
	// become_active is left out, and pause_menu has no banners: both fall back to admob.
	private const string plan = """
		{"main_menu": {"interstitials": {"chartboost": {"showtimes": 2, "priority": 1}, "admob": {"showtimes": 1, "priority": 2},
				"heyzap": {"showtimes": 1, "priority": 0}, "playhaven": null, "frequency": 1, "use_showtimes": true},
			"banners": {"admob": {"showtimes": 1, "priority": 1}, "frequency": 2, "use_showtimes": false}},
		"pause_menu": {"interstitials": {"chartboost": null, "admob": null, "heyzap": {"showtimes": 1, "priority": 2},
			"playhaven": {"showtimes": 1, "priority": 1}, "frequency": 2.9, "use_showtimes": false}},
		"game_over": {"interstitials": {"chartboost": null, "admob": {"showtimes": 1, "priority": 1}, "heyzap": null, "playhaven": null, "frequency": 1, "use_showtimes": false}},
		"video": {"tapjoy": {"showtimes": 1, "priority": 1}, "adcolony": null, "vungle": {"showtimes": 1, "priority": 3},
			"unityads": {"showtimes": 1, "priority": 2}, "chartboost": null, "heyzap": null, "use_showtimes": false}}
		""";

	private readonly HttpListener server = new HttpListener();
	private readonly StringWriter output = new StringWriter();
	private readonly TextWriter console = Console.Out;

	/// <summary>
	/// Undoes what an earlier test left behind: clearing the instance lets the new component take
	/// its place, level 0 makes Start wait again, and no ADS_NO_FILL means every network fills.
	/// From here on, output goes into the buffer that Shown reads.
	/// </summary>
	public AdsControllerTests(){
		AdsController.instance = null;
		Application.loadedLevel = 0;
		SingletonBehaviour<GameManager>.instance.removeAds = false;
		Environment.SetEnvironmentVariable("ADS_NO_FILL", null);
		Console.SetOut(output);
	}

	public void Dispose(){
		Console.SetOut(console);
		server.Close();
	}

	/// <summary>
	/// Starts AdsController with a server that gives status and answer, or never answers when status
	/// is 0, and plays frames of the given length until scene 1 loads. Returns what the start printed.
	/// </summary>
	private string Start(int status, string answer, float frame){
		// Port 0 makes the system pick a free port, and the listener stops at once so HttpListener
		// can bind that port.
		TcpListener free = new TcpListener(IPAddress.Loopback, 0);
		free.Start();
		int port = ((IPEndPoint)free.LocalEndpoint).Port;
		free.Stop();
		server.Prefixes.Add("http://*:" + port + "/");
		server.Start();
		if (status > 0){
			// Only the first request gets an answer, and its path is ignored, so the plan URL gets
			// this status and body.
			server.GetContextAsync().ContinueWith(request => {
				HttpListenerResponse response = request.Result.Response;
				response.StatusCode = status;
				response.OutputStream.Write(Encoding.UTF8.GetBytes(answer));
				response.Close();
			});
		}
		// Every HttpClient now goes through this server, and a proxy receives each request
		// whatever its host, so the fixed plan URL lands here.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + port);
		new GameObject("AdsController").AddComponent<AdsController>();
		// 500 frames of 10 ms cap the real wait at about five seconds before the assertion fails.
		for (int i = 0; i < 500 && Application.loadedLevel != 1; i++){
			Thread.Sleep(10);
			MonoBehaviour.RunFrame(frame);
		}
		Assert.Equal(1, Application.loadedLevel);
		return Shown();
	}

	/// <summary>
	/// Returns only what was printed since the last call, so each check sees its own step alone.
	/// </summary>
	private string Shown(){
		string shown = output.ToString();
		output.GetStringBuilder().Clear();
		return shown;
	}

	[Fact]
	public void StartWithPlanFollowsIt(){
		Start(200, plan, 0.01f);
		// chartboost has showtimes 2, so it comes twice, then admob once, then the rotation wraps
		// back to chartboost.
		Assert.Equal(new[] { "chartboost", "chartboost", "admob", "chartboost" },
			new[] { AdsController.main_menu.GetAd(), AdsController.main_menu.GetAd(), AdsController.main_menu.GetAd(), AdsController.main_menu.GetAd() });
		// With use_showtimes off, the lowest priority comes first (playhaven at 1), then heyzap at
		// 2. The plan's frequency of 2.9 is expected to come out as 2.
		Assert.Equal("playhaven", AdsController.pause_menu.GetAd());
		Assert.Equal("heyzap", AdsController.pause_menu.getNextAd("playhaven"));
		Assert.Equal(2, AdsController.pause_menu.frequency);
		Assert.Equal(2, AdsController.main_menu_banner.frequency);
		Assert.Equal("admob", AdsController.become_active.GetAd());
		Assert.Equal("admob", AdsController.pause_menu_banner.GetAd());
		Assert.True(AdsController.instance.ShowVideo());
		Assert.Contains("tapjoy: shows a video", Shown());
	}

	/// <summary>
	/// Status 0 means no answer ever comes, and its 5-second frames move Time.deltaTime far past
	/// the 10 ms actually slept. Both cases must still load scene 1, with admob everywhere and
	/// chartboost for video.
	/// </summary>
	[Theory]
	[InlineData(404, 0.01f)]
	[InlineData(0, 5f)]
	public void StartWithoutPlanAppliesBackup(int status, float frame){
		Assert.DoesNotContain("Exception", Start(status, plan, frame));
		Assert.Equal("admob", AdsController.main_menu.GetAd());
		Assert.Equal("admob", AdsController.pause_menu.GetAd());
		Assert.Equal("admob", AdsController.become_active.GetAd());
		Assert.Equal("admob", AdsController.game_over.GetAd());
		Assert.True(AdsController.instance.ShowVideo());
		Assert.Contains("chartboost: shows a video", Shown());
	}

	[Fact]
	public void SecondCopyLeavesFirstAndPlan(){
		Start(200, plan, 0.01f);
		AdsController first = AdsController.instance;
		AdPlacement pause_menu = AdsController.pause_menu;
		new GameObject("AdsController").AddComponent<AdsController>();
		Assert.Same(first, AdsController.instance);
		Assert.Same(pause_menu, AdsController.pause_menu);
		Assert.Equal("playhaven", AdsController.pause_menu.GetAd());
	}

	[Fact]
	public void ShowAdFollowsPlanFrequencyAndRemoveAds(){
		Start(200, plan, 0.01f);
		AdsController.instance.ShowAd(AdsController.main_menu);
		Assert.Contains("chartboost: shows an interstitial", Shown());
		// pause_menu has frequency 2, so its first request prints nothing and the second shows
		// playhaven.
		AdsController.instance.ShowAd(AdsController.pause_menu);
		Assert.DoesNotContain("shows", Shown());
		AdsController.instance.ShowAd(AdsController.pause_menu);
		Assert.Contains("playhaven: shows an interstitial", Shown());
		SingletonBehaviour<GameManager>.instance.removeAds = true;
		AdsController.instance.ShowAd(AdsController.game_over);
		Assert.Equal(string.Empty, Shown());
	}

	[Fact]
	public void ShowNextAdPassesToTheNextNetwork(){
		Start(200, plan, 0.01f);
		// chartboost now reports no fill and hands over through ShowNextAd, and admob is the next
		// network in main_menu's order.
		Environment.SetEnvironmentVariable("ADS_NO_FILL", "chartboost");
		AdsController.instance.ShowAd(AdsController.main_menu);
		Assert.Contains("admob: shows an interstitial", Shown());
	}

	[Fact]
	public void ShowVideoTriesNetworksInOrder(){
		Start(200, plan, 0.01f);
		// A video still shows with removeAds on. Skipping tapjoy (priority 1) and unityads (2)
		// reaches vungle (3), and with all three out the call is expected to return false.
		SingletonBehaviour<GameManager>.instance.removeAds = true;
		Environment.SetEnvironmentVariable("ADS_NO_FILL", "tapjoy,unityads");
		Assert.True(AdsController.instance.ShowVideo());
		Assert.Contains("vungle: shows a video", Shown());
		Environment.SetEnvironmentVariable("ADS_NO_FILL", "tapjoy,unityads,vungle");
		Assert.False(AdsController.instance.ShowVideo());
	}

	[Fact]
	public void ShowBannerFollowsFrequencyAndRemoveAds(){
		Start(200, plan, 0.01f);
		// Banner frequency 2: the first request prints nothing and the second shows a banner.
		AdsController.instance.ShowBanner(AdsController.main_menu_banner);
		Assert.Equal(string.Empty, Shown());
		AdsController.instance.ShowBanner(AdsController.main_menu_banner);
		Assert.Contains("admob: shows a banner", Shown());
		SingletonBehaviour<GameManager>.instance.removeAds = true;
		AdsController.instance.ShowBanner(AdsController.pause_menu_banner);
		Assert.Equal(string.Empty, Shown());
	}
}
