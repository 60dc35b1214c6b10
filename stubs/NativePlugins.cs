// Stand-in for the device share sheet (VoxelBusters.NativePlugins): records what was shared.
using System;

namespace VoxelBusters.NativePlugins {
	public enum eShareResult { CLOSED, COMPLETED }
	public delegate void SharingCompletion(eShareResult result);
	public class ShareSheet {
		public string Text;
		public string URL;
	}
	public class Sharing {
		public void ShowView(ShareSheet sheet, SharingCompletion onCompletion) {
			UnityEngine.Engine.Record(UnityEngine.Engine.records, "share: " + sheet.Text + " " + sheet.URL);
			// Calls back at once with CLOSED and shows nothing; the real plugin reports the user's
			// choice later.
			if (onCompletion != null) onCompletion(eShareResult.CLOSED);
		}
	}
	public static class NPBinding {
		public static readonly Sharing Sharing = new Sharing();
	}
}
