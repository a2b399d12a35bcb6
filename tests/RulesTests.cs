/*
 * Checks AdPlacement's ordering, rotation and frequency rules on their own. It also checks that
 * PluginsConfiguration has a non-empty entry for every shop item and game mode on both platforms.
 */
using System;
using Xunit;

public class RulesTests
{
	[Fact]
	public void PlacementOrdersAndRotatesByShowtimes(){
		AdPlacement placement = new AdPlacement();
		placement.SetAd("admob", 1, 2);
		placement.SetAd("heyzap", 5, 1);
		// This replaces the earlier heyzap entry, so the sorted order is chartboost (0), admob
		// (2), heyzap (3), and heyzap's showtimes of 0 counts as once.
		placement.SetAd("heyzap", 0, 3);
		placement.SetAd("chartboost", 2, 0);
		placement.SortAds();
		// use_showtimes is still off, so this returns the first network without moving the
		// rotation.
		Assert.Equal("chartboost", placement.GetAd());
		placement.use_showtimes = true;
		Assert.Equal(new[] { "chartboost", "chartboost", "admob", "heyzap", "chartboost" },
			new[] { placement.GetAd(), placement.GetAd(), placement.GetAd(), placement.GetAd(), placement.GetAd() });
		Assert.Equal("heyzap", placement.getNextAd("admob"));
		Assert.Equal(string.Empty, placement.getNextAd("heyzap"));
		Assert.Equal(string.Empty, placement.getNextAd("vungle"));
	}

	[Fact]
	public void PlacementShowsEveryFrequencyThRequest(){
		AdPlacement placement = new AdPlacement();
		Assert.True(placement.IsFrequencyToShow());
		placement.frequency = 3;
		// The call above already made request 1, so these are requests 2 to 6, and true falls on 3
		// and 6.
		Assert.Equal(new[] { false, true, false, false, true },
			new[] { placement.IsFrequencyToShow(), placement.IsFrequencyToShow(), placement.IsFrequencyToShow(), placement.IsFrequencyToShow(), placement.IsFrequencyToShow() });
	}

	[Fact]
	public void SettingsCoverEveryItemAndMode(){
		foreach (PluginsConfiguration.ShopItems item in Enum.GetValues<PluginsConfiguration.ShopItems>()){
			Assert.False(string.IsNullOrEmpty(PluginsConfiguration.shopProductsIOS[item]));
			Assert.False(string.IsNullOrEmpty(PluginsConfiguration.shopProductsAndroid[item]));
		}
		foreach (GameManager.GameModes mode in Enum.GetValues<GameManager.GameModes>()){
			Assert.False(string.IsNullOrEmpty(PluginsConfiguration.googlePlayLeaderboards[mode]));
			Assert.False(string.IsNullOrEmpty(PluginsConfiguration.gameCenterLeaderboards[mode]));
		}
	}
}
