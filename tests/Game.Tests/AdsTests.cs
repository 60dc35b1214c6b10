using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;
using static Play;

// Coin packs, remove-ads and ads, through the host's "main_menu" scene as a user does.
// The billing stand-in refuses every purchase; only UnityPurchasing.PayNextPurchase() pays one.
public class AdsTests {
	// A returning player with coins, on a prefs file of its own.
	static string Start(int coins) {
		Returning("ads", coins);
		PlayerPrefs.SetString("stars_value1", "0321" + new string('0', 97));
		tut_manager_for_main_menu.is_tut_running = false;
		Host.Start(PlayerPrefs.path);
		return PlayerPrefs.path;
	}

	/// <summary>
	/// Picks out the ad entries in Engine.records by their "ad: " prefix. Ad assertions can then
	/// ignore the purchase entries that share that log.
	/// </summary>
	static string[] Ads() { return Engine.records.Where(r => r.StartsWith("ad: ")).ToArray(); }

	[Fact]
	public void A_coin_pack_adds_its_coins_only_when_paid() {
		Start(10);
		Press("get_coins");
		var packs = Build.Find("nec_panel").GetComponent<nec_selection>();
		// Slot 1 belongs to the button pack_2, whose coins are also read from coins_count[1]
		// below.
		Assert.Equal(packs.buy_prices[1], packs.pack_price_text_fields[1].text);
		Press("pack_2");
		Assert.Contains("purchase refused (unpaid): coins2", Engine.records);
		Assert.Equal(10, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal("10", TextOf("coins"));

		// Only one purchase is paid, because InitiatePurchase clears the flag whether or not it
		// pays. With 10 coins and a pack of N coins, the total becomes 10 + N.
		UnityPurchasing.PayNextPurchase();
		Press("pack_2");
		int paid = 10 + packs.coins_count[1];
		Assert.Equal(paid, PlayerPrefs.GetInt("total_coins"));
		Assert.Equal(paid.ToString(), TextOf("coins"));
		// The flag was used up by the pack_2 purchase, so this purchase is refused and the total
		// stays at paid.
		Press("pack_6");
		Assert.Equal(paid, PlayerPrefs.GetInt("total_coins"));
	}

	[Fact]
	public void Paid_remove_ads_stops_the_ads_for_good() {
		var prefs = Start(10);
		Press("play", "mission_1");
		Assert.Equal(new[] { "ad: video" }, Ads());
		Press("level_back", "mission_back", "remove_ads");
		Assert.Contains("purchase refused (unpaid): remove_ads", Engine.records);
		Assert.True(Build.Find("remove_ads").activeInHierarchy);

		UnityPurchasing.PayNextPurchase();
		Press("remove_ads");
		Assert.Equal(1, PlayerPrefs.GetInt("ads_removed"));
		Assert.False(Build.Find("remove_ads").activeInHierarchy);
		// Assert.Single passes because the "ad: video" from the first mission is still in the
		// records. This play adds no new ad.
		Press("play", "mission_1");
		Assert.Single(Ads());

		// Starting the host again on the same prefs file acts as a relaunch. This shows that
		// ads_removed and the hidden button both persist.
		Host.Start(prefs);
		Assert.False(Build.Find("remove_ads").activeInHierarchy);
		Press("settings", "settings_back", "play", "mission_1");
		Assert.Empty(Ads());
	}

	[Fact]
	public void Dev_ads_wait_for_the_release_date() {
		Start(10);
		var date = Build.Find("read_date").GetComponent<read_date>();
		// A release year in the future keeps the dev ad back. The year is then moved into the
		// past, and the next settings press shows "ad: dev_video".
		date.expected_year = DateTime.UtcNow.Year + 1;
		Host.Run("send read_date compare_to_release");
		Press("settings", "settings_back");
		Assert.Empty(Ads());

		date.expected_year = DateTime.UtcNow.Year - 1;
		Host.Run("send read_date compare_to_release");
		Press("settings");
		Assert.Equal(new[] { "ad: dev_video" }, Ads());
	}
}
