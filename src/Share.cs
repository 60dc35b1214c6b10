using UnityEngine;
using VoxelBusters.NativePlugins;

/// <summary>
/// Hands a short text with the game's link to the device share sheet.
/// </summary>
public class Share : MonoBehaviour {
	public string share_text = "Try this sniper game!";

	public void share_game () {
		ShareSheet sheet = new ShareSheet ();
		sheet.Text = share_text;
		sheet.URL = links.rate_us_link;
		NPBinding.Sharing.ShowView (sheet, null);
	}
}
