// The "ads_obj" object of both scenes: ads and purchases (ads_calling) and the purchase callbacks
// (purchase_succeeded) beside it.
using UnityEngine;

public static class AdsScene {
	public static GameObject AdsObj() {
		var go = Build.Obj("ads_obj", null, "ads_obj");
		Build.Add<ads_calling>(go);
		Build.Add<purchase_succeeded>(go);
		return go;
	}
}
