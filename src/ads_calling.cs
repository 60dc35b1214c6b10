using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

/// <summary>
/// On the "ads_obj" object: shows ads and sells the coin packs and the ad removal through the
/// store. A paid purchase goes to purchase_succeeded's callback beside it: ads_purchased_CB, or
/// coinsNPurchaseSuccessCb for the store product "coinsN" (pack N).
/// </summary>
public class ads_calling : MonoBehaviour, IStoreListener {
	public static bool ads_removed;

	const string remove_ads_id = "remove_ads";
	const int pack_count = 6;
	IStoreController store_controller;
	GameObject callback_obj;

	void Awake() {
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (remove_ads_id, ProductType.NonConsumable);
		for (int pack = 1; pack <= pack_count; pack++) {
			builder.AddProduct ("coins" + pack, ProductType.Consumable);
		}
		UnityPurchasing.Initialize (this, builder);
	}

	public void start_ad() {
		show_ad ("video");
	}

	// Sent only once read_date's release date has passed.
	public void start_ad_dev() {
		show_ad ("dev_video");
	}

	void show_ad(string placement) {
		if (!ads_removed && PlayerPrefs.GetInt ("ads_removed") != 1) {
			Advertisement.Show (placement);
		}
	}

	public void buy_remove_ads() { buy (remove_ads_id); }
	public void get_callback_gameobject(GameObject panel) { callback_obj = panel; }
	public void buy_cash_pack_1() { buy ("coins1"); }
	public void buy_cash_pack_2() { buy ("coins2"); }
	public void buy_cash_pack_3() { buy ("coins3"); }
	public void buy_cash_pack_4() { buy ("coins4"); }
	public void buy_cash_pack_5() { buy ("coins5"); }
	public void buy_cash_pack_6() { buy ("coins6"); }

	void buy(string product_id) {
		if (store_controller != null) {
			store_controller.InitiatePurchase (product_id);
		}
	}

	/// <summary>
	/// The coins of pack 1 to 6 as the coin panel handed in by get_callback_gameobject shows them.
	/// </summary>
	public int pack_coins(int pack) {
		return callback_obj.GetComponent<nec_selection> ().coins_count [pack - 1];
	}

	/// <summary>
	/// The shown coin panels' price labels take the store's price where the store gives one.
	/// </summary>
	public void get_values_of_coins() {
		if (store_controller == null) {
			return;
		}
		foreach (nec_selection panel in FindObjectsOfType<nec_selection> ()) {
			for (int i = 0; i < panel.pack_price_text_fields.Length && i < pack_count; i++) {
				Product product = store_controller.products.WithID ("coins" + (i + 1));
				if (product != null && !string.IsNullOrEmpty (product.metadata.localizedPriceString)) {
					panel.pack_price_text_fields [i].text = product.metadata.localizedPriceString;
				}
			}
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions) {
		store_controller = controller;
		get_values_of_coins ();
	}

	public void OnInitializeFailed(InitializationFailureReason error) {
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e) {
		string product_id = e.purchasedProduct.definition.id;
		SendMessage (product_id == remove_ads_id ? "ads_purchased_CB" : product_id + "PurchaseSuccessCb");
		return PurchaseProcessingResult.Complete;
	}

	// Unpaid: nothing changes.
	public void OnPurchaseFailed(Product product, PurchaseFailureReason reason) {
	}
}
