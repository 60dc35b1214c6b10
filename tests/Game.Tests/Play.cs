using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// What every test does as a user: a prefs file of its own, presses on shown buttons, and reading
// what is shown.
static class Play {
	public static string NewPrefs(string what) { return Path.Combine(Path.GetTempPath(), what + "-" + Guid.NewGuid().ToString("N") + ".prefs"); }

	// A player who made the profile and finished the tutorial earlier, with coins.
	public static string Returning(string what, int coins = 10) {
		PlayerPrefs.path = NewPrefs(what);
		PlayerPrefs.SetInt("first_time", 1); PlayerPrefs.SetInt("info_first_time", 1); PlayerPrefs.SetInt("Tut_Done", 1);
		PlayerPrefs.SetString("name", "Ann"); PlayerPrefs.SetInt("total_coins", coins);
		return PlayerPrefs.path;
	}

	public static void Press(params string[] buttons) { foreach (var b in buttons) Assert.DoesNotContain("no visible button", Host.Run("press " + b)); }
	public static bool Shown(string name) { return Build.Find(name).activeInHierarchy; }
	public static string TextOf(string name) { return Build.Find(name).GetComponent<Text>().text; }
}
