// Stand-in for the engine's in-app purchasing (UnityEngine.Purchasing): no store is reached.
// Initialising hands the listener a controller whose products are the ones configured, with the
// metadata the host gave StoreHost. A purchase answers unpaid, through OnPurchaseFailed; only a
// test's own call to StoreHost.PayNextPurchase makes the next one paid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	/// <summary>
	/// Each enum holds one value here, where Unity's hold several (NonConsumable and Subscription,
	/// Pending, other failure reasons), so naming another value does not compile against this stub.
	/// </summary>
	public enum ProductType
	{
		Consumable
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(string productId);
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension
	{
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IStoreConfiguration
	{
	}

	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
		void SetPublicKey(string key);
	}

	public interface IPurchasingModule
	{
	}

	public static class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}

	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	/// <summary>A product's ID in each store.</summary>
	public class IDs : IEnumerable
	{
		internal readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores)
			{
				byStore[store] = id;
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return byStore.GetEnumerator();
		}
	}

	public class ProductDefinition
	{
		public string id;
		public string storeSpecificId;
	}

	public class ProductMetadata
	{
		public ProductMetadata(string priceString, string title, string description, string currencyCode, decimal price)
		{
			localizedPriceString = priceString;
			localizedTitle = title;
			localizedDescription = description;
			isoCurrencyCode = currencyCode;
			localizedPrice = price;
		}

		public string localizedPriceString;
		public string localizedTitle;
		public string localizedDescription;
		public string isoCurrencyCode;
		public decimal localizedPrice;
	}

	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata;
		public bool availableToPurchase;
	}

	public class ProductCollection
	{
		public Product[] all;

		public Product WithID(string id)
		{
			return all.FirstOrDefault(p => p.definition.id == id);
		}
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
	}

	/// <summary>The store's only module: it takes the Google Play key and restores on Apple.</summary>
	public class StandardPurchasingModule : IPurchasingModule, IGooglePlayConfiguration, IExtensionProvider, IAppleExtensions
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}

		public void SetPublicKey(string key)
		{
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return (T)(object)this;
		}

		/// <summary>Nothing was ever paid, so nothing is restored; the callback hears success.</summary>
		public void RestoreTransactions(Action<bool> callback)
		{
			callback(true);
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly StandardPurchasingModule module;
		internal readonly List<Product> products = new List<Product>();

		ConfigurationBuilder(StandardPurchasingModule module)
		{
			this.module = module;
		}

		public static ConfigurationBuilder Instance(IPurchasingModule module)
		{
			// A module other than StandardPurchasingModule throws InvalidCastException in this
			// stub, unlike Unity, which accepts any IPurchasingModule.
			return new ConfigurationBuilder((StandardPurchasingModule)module);
		}

		public T Configure<T>() where T : IStoreConfiguration
		{
			return (T)(object)module;
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			// Every platform but Android takes the App Store ID in this stub, while Unity uses the
			// ID of the store actually in use.
			string store = Application.platform == RuntimePlatform.Android ? GooglePlay.Name : AppleAppStore.Name;
			string storeId;
			storeIDs.byStore.TryGetValue(store, out storeId);
			ProductMetadata metadata;
			StoreHost.Metadata.TryGetValue(id, out metadata);
			// Metadata comes from StoreHost and availableToPurchase is always true here; Unity
			// fills both from the store's reply.
			products.Add(new Product
			{
				definition = new ProductDefinition { id = id, storeSpecificId = storeId ?? id },
				metadata = metadata ?? new ProductMetadata("", "", "", "", 0m),
				availableToPurchase = true
			});
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			// OnInitialized runs inside this call and OnInitializeFailed never runs, unlike Unity,
			// which answers once the store replies.
			listener.OnInitialized(new StoreController(listener, builder.products.ToArray()), builder.module);
		}
	}

	class StoreController : IStoreController
	{
		readonly IStoreListener listener;

		public StoreController(IStoreListener listener, Product[] products)
		{
			this.listener = listener;
			this.products = new ProductCollection { all = products };
		}

		public ProductCollection products { get; private set; }

		public void InitiatePurchase(string productId)
		{
			InitiatePurchase(products.WithID(productId));
		}

		public void InitiatePurchase(Product product)
		{
			if (StoreHost.paidNext)
			{
				StoreHost.paidNext = false;
				listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			}
			else
			{
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}
	}

	/// <summary>The host's side of the store: the metadata each product shows, by product ID.</summary>
	public static class StoreHost
	{
		public static readonly Dictionary<string, ProductMetadata> Metadata = new Dictionary<string, ProductMetadata>();
		internal static bool paidNext;

		/// <summary>For tests only: the next purchase is paid and reaches ProcessPurchase.</summary>
		public static void PayNextPurchase()
		{
			paidNext = true;
		}

		internal static void Reset()
		{
			Metadata.Clear();
			paidNext = false;
		}
	}
}
