// Stand-in for Unity IAP (UnityEngine.Purchasing): a billing service, so no store is reached and
// nothing is ever paid. Initialize answers at once with the products the game added to its
// ConfigurationBuilder, priced from this folder's prices.txt ("name<TAB>price<TAB>currency" lines,
// copied next to the program; a product's name is the last dot-separated part of its id). Every purchase is declined (OnPurchaseFailed, PaymentDeclined), and
// no earlier purchase is ever replayed. Only a test's own call to StandardPurchasingModule.TestPay
// makes a purchase go through.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete }
	public enum PurchaseFailureReason { ProductUnavailable, PaymentDeclined }
	public enum InitializationFailureReason { NoProductsAvailable }

	public interface IPurchasingModule { }
	public interface IExtensionProvider { }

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

	public class ProductDefinition
	{
		public readonly string id;
		public ProductDefinition(string id) { this.id = id; }
	}

	public class ProductMetadata
	{
		public readonly string localizedPriceString;
		public readonly decimal localizedPrice;
		public readonly string isoCurrencyCode;
		public ProductMetadata(string priceString, decimal price, string currency)
		{
			localizedPriceString = priceString; localizedPrice = price; isoCurrencyCode = currency;
		}
	}

	public class Product
	{
		public readonly ProductDefinition definition;
		public readonly ProductMetadata metadata;
		public readonly bool availableToPurchase;
		// Null until a test pays for the product.
		public string receipt { get; internal set; }
		internal Product(ProductDefinition definition, ProductMetadata metadata, bool available)
		{
			this.definition = definition; this.metadata = metadata; availableToPurchase = available;
		}
	}

	public class ProductCollection
	{
		readonly List<Product> products;
		internal ProductCollection(List<Product> products) { this.products = products; }
		public Product WithID(string id) { return products.FirstOrDefault(p => p.definition.id == id); }
	}

	public class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;
		public PurchaseEventArgs(Product purchasedProduct) { this.purchasedProduct = purchasedProduct; }
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			if (products.All(p => p.id != id)) products.Add(new ProductDefinition(id));
			return this;
		}
	}

	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }

		// For tests only: the store that last started a purchase of productId (or else the last one
		// set up with it) takes the payment and hands the product, with a receipt, to its listener's
		// ProcessPurchase. Returns the listener's answer, or null when no live store sells the product.
		public static PurchaseProcessingResult? TestPay(string productId)
		{
			Store store = Store.ForTest(productId);
			Product product = store?.products.WithID(productId);
			if (product == null) return null;
			string transaction = "test-" + (++Store.payments);
			string json = "{\"orderId\":\"" + transaction + "\",\"productId\":\"" + productId + "\"}";
			string payload = "{\"json\":" + Quote(json) + ",\"signature\":\"\"}";
			product.receipt = "{\"Store\":\"StandIn\",\"TransactionID\":\"" + transaction + "\",\"Payload\":" + Quote(payload) + "}";
			Console.WriteLine("[billing] test payment for " + productId);
			PurchaseProcessingResult result = store.listener.ProcessPurchase(new PurchaseEventArgs(product));
			// A completed consumable is used up, so its receipt goes.
			if (result == PurchaseProcessingResult.Complete) product.receipt = null;
			return result;
		}

		static string Quote(string s) { return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\""; }
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Dictionary<string, ProductMetadata> prices = Store.Prices();
			List<Product> products = builder.products.Select(d => prices.TryGetValue(d.id.Substring(d.id.LastIndexOf('.') + 1), out ProductMetadata m)
				? new Product(d, m, true) : new Product(d, new ProductMetadata("", 0, ""), false)).ToList();
			if (!products.Any(p => p.availableToPurchase))
			{
				Console.WriteLine("[billing] no product has a price: store not set up");
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			Store store = new Store(listener, new ProductCollection(products));
			Store.opened.Add(store);
			Console.WriteLine("[billing] store ready with " + products.Count(p => p.availableToPurchase) + " products");
			listener.OnInitialized(store, store);
		}
	}

	// One initialised store, with the listener it answers.
	class Store : IStoreController, IExtensionProvider
	{
		internal static readonly List<Store> opened = new List<Store>();
		internal static int payments;
		internal readonly IStoreListener listener;
		readonly ProductCollection collection;
		string lastStarted;
		int startedAt;
		static int starts;

		static Store() { Engine.OnReset(opened.Clear); }

		internal Store(IStoreListener listener, ProductCollection products) { this.listener = listener; collection = products; }

		public ProductCollection products { get { return collection; } }

		public void InitiatePurchase(Product product)
		{
			if (product == null) return;
			lastStarted = product.definition.id;
			startedAt = ++starts;
			bool available = product.availableToPurchase && collection.WithID(product.definition.id) == product;
			PurchaseFailureReason reason = available ? PurchaseFailureReason.PaymentDeclined : PurchaseFailureReason.ProductUnavailable;
			Console.WriteLine("[billing] purchase of " + product.definition.id + " not paid: " + reason);
			listener.OnPurchaseFailed(product, reason);
		}

		bool Live { get { return !(listener is UnityEngine.Object o) || o != null; } }

		internal static Store ForTest(string productId)
		{
			List<Store> selling = opened.Where(s => s.Live && s.collection.WithID(productId)?.availableToPurchase == true).ToList();
			return selling.Where(s => s.lastStarted == productId).OrderBy(s => s.startedAt).LastOrDefault() ?? selling.LastOrDefault();
		}

		// prices.txt next to the program: name, price (invariant decimal) and ISO currency, tab-separated.
		internal static Dictionary<string, ProductMetadata> Prices()
		{
			var prices = new Dictionary<string, ProductMetadata>();
			string path = Path.Combine(AppContext.BaseDirectory, "Purchasing", "prices.txt");
			if (!File.Exists(path)) return prices;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] f = line.Split('\t');
				if (f.Length < 3 || line.StartsWith("#")) continue;
				if (!decimal.TryParse(f[1], NumberStyles.Number, CultureInfo.InvariantCulture, out decimal price)) continue;
				string currency = f[2].Trim();
				string text = (currency == "USD" ? "$" + price.ToString(CultureInfo.InvariantCulture) : price.ToString(CultureInfo.InvariantCulture) + " " + currency);
				prices[f[0].Trim()] = new ProductMetadata(text, price, currency);
			}
			return prices;
		}
	}
}
