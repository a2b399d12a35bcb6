using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// One ad placement: which networks fill it, in which order, and how often it shows.
/// </summary>
public class AdPlacement
{
	public string name;

	/// <summary>
	/// Every frequency-th request shows. Until a plan sets it, every request shows.
	/// </summary>
	public int frequency;

	/// <summary>
	/// On, each network in order is shown its showtimes times in a row before the next; off, the first always shows.
	/// </summary>
	public bool use_showtimes;

	private class Ad
	{
		public string name;
		public int showtimes;
		public int priority;
	}

	private List<Ad> ads = new List<Ad>();

	//the network GetAd returns, and how many times in a row it has been returned
	private int current;
	private int shown;

	private int requests;

	/// <summary>
	/// One entry per network: setting a name again replaces its values.
	/// </summary>
	public void SetAd(string ad, int showtimes, int priority){
		Ad entry = new Ad{ name = ad, showtimes = showtimes, priority = priority };
		int index = ads.FindIndex(a => a.name == ad);
		if (index < 0){
			ads.Add(entry);
		}else{
			ads[index] = entry;
		}
	}

	/// <summary>
	/// Lowest priority first, and the rotation starts again from it.
	/// </summary>
	public void SortAds(){
		ads = ads.OrderBy(a => a.priority).ToList();
		current = 0;
		shown = 0;
	}

	public string GetAd(){
		if (ads.Count == 0) return string.Empty;
		if (!use_showtimes) return ads[0].name;
		// showtimes of 0 or less count as once
		if (shown >= Math.Max(ads[current].showtimes, 1)){
			current = (current + 1) % ads.Count;
			shown = 0;
		}
		shown++;
		return ads[current].name;
	}

	/// <summary>
	/// The network after ad in the order, or string.Empty when ad is the last or not in the placement.
	/// </summary>
	public string getNextAd(string ad){
		int index = ads.FindIndex(a => a.name == ad);
		if (index < 0 || index + 1 >= ads.Count) return string.Empty;
		return ads[index + 1].name;
	}

	/// <summary>
	/// Counts its calls; true on every frequency-th one.
	/// </summary>
	public bool IsFrequencyToShow(){
		requests++;
		return frequency <= 1 || requests % frequency == 0;
	}
}
