// Stand-in for the engine's ads service (UnityEngine.Advertisements): only what ads_calling
// calls. No ad network here: each ad asked for is recorded ("ad: <placement>") as shown.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static void Show(string placementId) { Engine.Record(Engine.records, "ad: " + placementId); }
	}
}
