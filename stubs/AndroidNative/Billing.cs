// Stand-in for the Android native plug-in's billing: a store that lists prices and answers purchases unpaid unless a test says paid.
using System.Collections.Generic;
using UnityEngine;

public class Singletone<T> where T : new()
{
	static T value;
	static Singletone() { Host.Resetting += () => value = default(T); }
	public static T instance { get { if (value == null) value = new T(); return value; } }
}

public class GoogleProductTemplate
{
	public string SKU, title, price;
}

public class AndroidInventory
{
	public List<GoogleProductTemplate> products = new List<GoogleProductTemplate>();
}

public class AndroidInAppPurchaseManager : EventDispatcher
{
	// What the store answers; only a test's own call sets these.
	public static bool AnswerPaid;
	public static readonly Dictionary<string, string> Prices = new Dictionary<string, string>();

	static AndroidInAppPurchaseManager() { Host.Resetting += () => { AnswerPaid = false; Prices.Clear(); }; }

	readonly List<string> skus = new List<string>();
	public AndroidInventory inventory = new AndroidInventory();

	public void addProduct(string sku) { if (!skus.Contains(sku)) skus.Add(sku); }

	// Loads the added products, each with its price, then reports the store set up.
	public void loadStore()
	{
		inventory.products.Clear();
		foreach (string sku in skus)
		{
			string price;
			inventory.products.Add(new GoogleProductTemplate { SKU = sku, title = sku, price = Prices.TryGetValue(sku, out price) ? price : "$0.99" });
		}
		Host.Print("[billing] store loaded: " + skus.Count + " products");
		dispatch("billing_setup_finished");
	}

	public void purchase(string sku)
	{
		Host.Print("[billing] purchase " + sku + (AnswerPaid ? ": paid" : ": not paid"));
		dispatch(AnswerPaid ? "product_purchased" : "purchase_failed", new GoogleProductTemplate { SKU = sku });
	}
}
