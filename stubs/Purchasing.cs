// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: it holds the products it is
// given and answers every purchase unpaid. Nothing here pays; only a test's own call to the
// listener's ProcessPurchase does.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable, NonConsumable, Subscription }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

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
		void InitiatePurchase(Product product);
	}
	public interface IStoreExtension { }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IPurchasingModule { }

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal List<Product> products = new List<Product>();
		public static ConfigurationBuilder Instance(IPurchasingModule first) => new ConfigurationBuilder();
		public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.Add(new Product(id, type));
			return this;
		}
	}

	/// <summary>A product's ids in each store, written as a collection initializer.</summary>
	public class IDs : IEnumerable
	{
		Dictionary<string, string> ids = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (var s in stores) ids[s] = id; }
		public IEnumerator GetEnumerator() => ids.GetEnumerator();
	}
	public static class AppleAppStore { public const string Name = "AppleAppStore"; }
	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class ProductDefinition { public string id, storeSpecificId; public ProductType type; }
	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
		public Product(string id, ProductType type) { definition = new ProductDefinition { id = id, storeSpecificId = id, type = type }; }
	}
	public class ProductCollection
	{
		internal List<Product> all;
		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}
	public class PurchaseEventArgs
	{
		public Product purchasedProduct;
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public static class UnityPurchasing
	{
		/// <summary>Hands the listener a store that holds the builder's products.</summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store { listener = listener, products = new ProductCollection { all = builder.products } };
			// The listener hears OnInitialized at once, inside this call, and never hears
			// OnInitializeFailed. Unity IAP initialises asynchronously and can report a failure.
			listener.OnInitialized(store, store);
		}
	}

	class Store : IStoreController, IExtensionProvider, IAppleExtensions
	{
		internal IStoreListener listener;
		public ProductCollection products { get; internal set; }
		public void InitiatePurchase(Product product)
		{
			Console.WriteLine("[store] " + product.definition.id + ": not paid");
			// Every purchase fails here as PaymentDeclined without reaching any store. In Unity
			// IAP, a purchase goes to the store and can succeed.
			listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}
		public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
		/// <summary>
		/// A restore always reports false here.
		/// </summary>
		public void RestoreTransactions(Action<bool> callback) => callback(false);
	}
}
