// Stand-in for the iOS native plug-in: StoreKit purchases answer failed unless a test says paid; messages are logged.
using UnityEngine;

public class IOSStoreKitResponse
{
	public string productIdentifier, receipt;
}

public class IOSStoreKitVerificationResponse
{
	public string originalJSON;
}

public class InAppPurchaseManager : EventDispatcher
{
	static InAppPurchaseManager single;
	static int receipts;
	// What the store answers; only a test's own call sets it.
	public static bool AnswerPaid;

	static InAppPurchaseManager() { Host.Resetting += () => { single = null; AnswerPaid = false; }; }

	public static InAppPurchaseManager instance { get { if (single == null) single = new InAppPurchaseManager(); return single; } }

	public readonly System.Collections.Generic.List<string> products = new System.Collections.Generic.List<string>();

	public void addProductId(string productId) { if (!products.Contains(productId)) products.Add(productId); }

	public void loadStore()
	{
		Host.Print("[storekit] loaded " + products.Count + " products");
		dispatch("store_kit_initialized");
	}

	public void buyProduct(string productId)
	{
		IOSStoreKitResponse r = new IOSStoreKitResponse { productIdentifier = productId };
		if (!AnswerPaid) { dispatch("transaction_failed", r); return; }
		r.receipt = "receipt-" + (++receipts);
		dispatch("product_bought", r);
	}
}

public static class IOSNative
{
	public static void showMessage(string title, string message) { Host.Print("[message] " + title + ": " + message); }
}
