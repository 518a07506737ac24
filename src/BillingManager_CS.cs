/*
 * Connects the game to Android in-app billing and credits what is bought. init registers all eight
 * product IDs and three listeners with the shared purchase manager, then loads the store, and the
 * setup event turns isInited on. purchase hands an ID to the same manager. A successful purchase
 * adds coins, shields or mega bullets to PlayerPrefs, turns ads off and resets the time scale. A
 * failed purchase resets the time scale and notifies the shield and mega bullet buttons.
 */
using UnityEngine;

public class BillingManager_CS : MonoBehaviour {
	
	public const string COINS_ITEM_500 = "500_stars";
	public const string COINS_ITEM_2000 = "2000_stars";
	public const string COINS_ITEM_5000 = "5000_stars";
	public const string COINS_ITEM_15000 = "15000_stars";
	public const string COINS_ITEM_50000 = "50000_stars";
	public const string COINS_ITEM_150000 = "150000_stars";
	
	// other
	public const string ITEM_5_SHIELDS_INGAME = "5_emergency_shields";
	public const string ITEM_5_MEGABULLETS_INGAME = "5_emergency_megabullets";
	
	private static bool _isInited = false;
	private static bool _isStarted = false;
	
	//  initalizaion
	public static void init() {
		
		// Any call after the first returns here, so products and listeners are registered once
		// even if the store has not answered yet.
		if(_isStarted) {
			return;
		}
		_isStarted = true;
		
		AndroidInAppPurchaseManager manager = Singletone<AndroidInAppPurchaseManager>.instance;
		
		// coins
		manager.addProduct(COINS_ITEM_500);
		manager.addProduct(COINS_ITEM_2000);
		manager.addProduct(COINS_ITEM_5000);
		manager.addProduct(COINS_ITEM_15000);
		manager.addProduct(COINS_ITEM_50000);
		manager.addProduct(COINS_ITEM_150000);
		
		// other
		manager.addProduct(ITEM_5_SHIELDS_INGAME);
		manager.addProduct(ITEM_5_MEGABULLETS_INGAME);
		
		manager.addEventListener("product_purchased", new DataEventHandlerFunction(OnProductPurchased));
		manager.addEventListener("purchase_failed", new DataEventHandlerFunction(OnProductPurchaseFailed));
		manager.addEventListener("billing_setup_finished", new EventHandlerFunction(OnBillingConnected));
		
		manager.loadStore();
	}
	
	/// <summary>
	/// This becomes true only when billing_setup_finished arrives, not when init is called.
	/// </summary>
	public static bool isInited {
		get {
			return _isInited;
		}
	}
	
	public static void purchase(string SKU) {
		Singletone<AndroidInAppPurchaseManager>.instance.purchase(SKU);
	}
	
	// events
	private static void OnBillingConnected() {
		_isInited = true;
	}
	
	private static void OnProductPurchased(CEvent e) {
		GoogleProductTemplate product = e.data as GoogleProductTemplate;
		// Each purchase is logged to analytics by SKU, with the current game time as its value.
		GA.API.Design.NewEvent("TanksView - Android Bought: " + product.SKU, Time.time);
		
		switch(product.SKU) {
		
		// coins
		case COINS_ITEM_500:
			BillingData_CS.AddCoins(500);
			break;
		case COINS_ITEM_2000:
			BillingData_CS.AddCoins(2000);
			break;
		case COINS_ITEM_5000:
			BillingData_CS.AddCoins(5000);
			break;
		case COINS_ITEM_15000:
			BillingData_CS.AddCoins(15000);
			break;
		case COINS_ITEM_50000:
			BillingData_CS.AddCoins(50000);
			break;
		case COINS_ITEM_150000:
			BillingData_CS.AddCoins(150000);
			break;
		
		// other
		case ITEM_5_SHIELDS_INGAME:
			// A shield pack adds 5 to the saved count, so 3 becomes 8, then tells Button_Shield if
			// it is in the scene.
			int shields_num = PlayerPrefs.GetInt("shields_num");
			shields_num += 5;
			PlayerPrefs.SetInt("shields_num", shields_num);
			PlayerPrefs.Save();
			var button_shield = GameObject.Find("Button_Shield");
			if((bool)button_shield) {
				button_shield.SendMessage("Purchased");
			}
			break;
		
		case ITEM_5_MEGABULLETS_INGAME:
			int megabullets_num = PlayerPrefs.GetInt("megabullets_num");
			megabullets_num += 5;
			PlayerPrefs.SetInt("megabullets_num", megabullets_num);
			PlayerPrefs.Save();
			var button_megaBullet = GameObject.Find("Button_MegaBullet");
			if((bool)button_megaBullet) {
				button_megaBullet.SendMessage("Purchased");
			}
			break;
		}
		
		// any purchase switches the ads off
		if(PlayerPrefs.GetInt("ads") < 1) {
			PlayerPrefs.SetInt("ads", 1);
			PlayerPrefs.Save();
		}
		
		// Both purchase outcomes set the time scale back to 1.
		Time.timeScale = 1;
	}
	
	private static void OnProductPurchaseFailed(CEvent e) {
		Time.timeScale = 1;
		
		var button_shield = GameObject.Find("Button_Shield");
		if((bool)button_shield) {
			// DontRequireReceiver lets a button without a NotPurchased method ignore the message.
			button_shield.SendMessage("NotPurchased", SendMessageOptions.DontRequireReceiver);
		}
		var button_megaBullet = GameObject.Find("Button_MegaBullet");
		if((bool)button_megaBullet) {
			button_megaBullet.SendMessage("NotPurchased", SendMessageOptions.DontRequireReceiver);
		}
	}
}
