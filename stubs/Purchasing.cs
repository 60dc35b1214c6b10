// Stand-in for the engine's in-app purchase service (UnityEngine.Purchasing): only what
// ads_calling uses. There is no store and no payment here: it knows no prices, and every
// purchase is answered unpaid (OnPurchaseFailed, PaymentDeclined) and the refusal recorded.
// Only a test's own call, UnityPurchasing.PayNextPurchase(), lets the one next purchase be paid.
using System.Collections.Generic;

namespace UnityEngine.Purchasing {
	public enum ProductType { Consumable, NonConsumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, ProductUnavailable, Unknown }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public class ProductDefinition { public string id; public ProductType type; }
	public class ProductMetadata { public string localizedPriceString = ""; }
	public class Product { public ProductDefinition definition; public ProductMetadata metadata = new ProductMetadata(); }
	public class ProductCollection {
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) { return all.Find(p => p.definition.id == id); }
	}
	public class PurchaseEventArgs { public Product purchasedProduct; }

	public interface IPurchasingModule { }
	public interface IExtensionProvider { }
	public interface IStoreController {
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
	}
	public interface IStoreListener {
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
	}

	public class StandardPurchasingModule : IPurchasingModule {
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
	}
	public class ConfigurationBuilder {
		internal readonly ProductCollection products = new ProductCollection();
		public static ConfigurationBuilder Instance(IPurchasingModule module) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type) {
			products.all.Add(new Product { definition = new ProductDefinition { id = id, type = type } });
			return this;
		}
	}

	public static class UnityPurchasing {
		static bool payNext;

		/// <summary>
		/// This stub calls OnInitialized at once, within Initialize, and passes null for the
		/// extensions. Unity's purchasing initializes asynchronously and hands the listener an
		/// extension provider.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder) {
			payNext = false;
			listener.OnInitialized(new Store { listener = listener, products = builder.products }, null);
		}

		// For tests only: the one next purchase is paid.
		public static void PayNextPurchase() { payNext = true; }

		class Store : IStoreController {
			internal IStoreListener listener;
			public ProductCollection products { get; internal set; }
			public void InitiatePurchase(string productId) {
				var product = products.WithID(productId);
				bool paid = payNext && product != null;
				payNext = false;
				if (paid) {
					Engine.Record(Engine.records, "purchase paid: " + productId);
					// The result of ProcessPurchase is ignored here, so Pending acts like
					// Complete. In Unity, a Pending purchase stays open and is delivered again
					// until it is confirmed.
					listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
				} else {
					Engine.Record(Engine.records, "purchase refused (unpaid): " + productId);
					listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined);
				}
			}
		}
	}
}
