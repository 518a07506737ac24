/*
 * Registers the in-app product ids and event handlers with InAppPurchaseManager and then starts
 * loading the store; init must run first, because until then none of the handlers below is
 * attached. buyItem only starts a purchase, and the result comes back later as an event.
 * onProductBought grants the item: coins through BillingData_CS, or shield and mega bullet counts
 * kept in PlayerPrefs. It also raises the "ads" flag and shows a confirmation message. The static
 * prevReceipt stops a repeated receipt from granting twice, and the bought, failed and
 * restore-failed handlers all set Time.timeScale back to 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class BillingManager_iOS_CS : MonoBehaviour {
	
	// are those shown in the console
	public const string COINS_ITEM_500 = "500_stars";
	public const string COINS_ITEM_2000 = "2000_stars";
	public const string COINS_ITEM_5000 = "5000_stars";
	public const string COINS_ITEM_15000 = "15000_stars";
	public const string COINS_ITEM_50000 = "50000_stars";
	public const string COINS_ITEM_150000 = "150000_stars";
	
	// other
	public const string ITEM_5_SHIELDS_INGAME = "5_emergency_shields";
	public const string ITEM_5_MEGABULLETS_INGAME = "5_emergency_megabullets";
	
	private static Dictionary<string, int> dd;
	/// <summary>
	/// Receipt of the last purchase that was granted. It is static, so it lasts for the whole
	/// session, and onProductBought compares each new receipt against it.
	/// </summary>
	private static string prevReceipt = string.Empty;
	
	//  initalizaion
	public static void init() {
		
		// coins
		InAppPurchaseManager.instance.addProductId(COINS_ITEM_500);
		InAppPurchaseManager.instance.addProductId(COINS_ITEM_2000);
		InAppPurchaseManager.instance.addProductId(COINS_ITEM_5000);
		InAppPurchaseManager.instance.addProductId(COINS_ITEM_15000);
		InAppPurchaseManager.instance.addProductId(COINS_ITEM_50000);
		InAppPurchaseManager.instance.addProductId(COINS_ITEM_150000);
		
		// other
		InAppPurchaseManager.instance.addProductId(ITEM_5_SHIELDS_INGAME);
		InAppPurchaseManager.instance.addProductId(ITEM_5_MEGABULLETS_INGAME);
		
		// The listeners are attached before loadStore is called, so every handler is already in
		// place when loading starts.
		InAppPurchaseManager.instance.addEventListener("product_bought", new DataEventHandlerFunction(onProductBought));
		InAppPurchaseManager.instance.addEventListener("transaction_failed", new DataEventHandlerFunction(onTransactionFailed));
		InAppPurchaseManager.instance.addEventListener("restore_transaction_failed", new EventHandlerFunction(onRestoreTransactionFailed));
		
		InAppPurchaseManager.instance.addEventListener("verification_response", new DataEventHandlerFunction(onVerificationResponce));
		InAppPurchaseManager.instance.addEventListener("store_kit_initialized", new EventHandlerFunction(onStoreKitInitialized));
		
		InAppPurchaseManager.instance.loadStore();
		
	}
	
	// events
	public static void onStoreKitInitialized() {
		
	}

	// common mathods
	public static void buyItem(string productId) {
        // Nothing is granted here. Coins and items are added only when the product_bought event
        // reaches onProductBought.
        InAppPurchaseManager.instance.buyProduct(productId);
	}

    /// <summary>
    /// Grants the bought product once per distinct receipt. Whatever the outcome, it ends by
    /// setting time back to normal speed.
    /// </summary>
    private static void onProductBought(CEvent e) {
        // The cast uses "as", so the result is null if the event data has another type.
        IOSStoreKitResponse response = e.data as IOSStoreKitResponse;
        Debug.Log("RECIPT: "+response.receipt);
        string curReceipt = response.receipt;

        // Example: two events arrive carrying the same receipt R. The first stores R and grants
        // the product; the second skips this whole block and only resets Time.timeScale.
        if(curReceipt != prevReceipt) {

            prevReceipt = curReceipt;

            // if ads are not yet disabled, disable them
            int tmpInt = PlayerPrefs.GetInt("ads");
            // GetInt returns 0 when the key is absent, so a fresh install gets the flag set to 1.
            // Values already at 1 or above are left as they are. This runs for every product,
            // including shields and mega bullets.
            if(tmpInt < 1) {
                PlayerPrefs.SetInt("ads", 1);
                PlayerPrefs.Save();

            }
            GA.API.Design.NewEvent("TanksView - iOS Bought: " + response.productIdentifier, Time.time);
            // An id that matches no case grants nothing, but it still reaches the message below.
            switch(response.productIdentifier) {

            // coins
            case COINS_ITEM_500:
                BillingData_CS.AddCoins(500);
                SetAds();
                break;
            case COINS_ITEM_2000:
                BillingData_CS.AddCoins(2000);
                SetAds();
                break;
            case COINS_ITEM_5000:
                BillingData_CS.AddCoins(5000);
                SetAds();
                break;
            case COINS_ITEM_15000:
                BillingData_CS.AddCoins(15000);
                SetAds();
                break;
            case COINS_ITEM_50000:
                BillingData_CS.AddCoins(50000);
                SetAds();
                break;
            case COINS_ITEM_150000:
                BillingData_CS.AddCoins(150000);
                SetAds();
                break;

            // other
            case ITEM_5_SHIELDS_INGAME:
                // Example: a stored count of 3 becomes 8, and an absent key reads as 0 and becomes
                // 5. Save writes the value to disk at once.
                int shields_num = PlayerPrefs.GetInt("shields_num");
                shields_num += 5;
                PlayerPrefs.SetInt("shields_num", shields_num);
                PlayerPrefs.Save();
                // GameObject.Find returns null when no active object has that name, and the bool
                // cast checks that the object exists. When the purchase happens outside gameplay,
                // only the stored count changes.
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
        
            // Builds the text for the success message using the same product ids as the switch. An
            // unknown id leaves the text empty, so the message reads " is purchased".
            string item_bought_string = string.Empty;
            if(response.productIdentifier == COINS_ITEM_500) {
                item_bought_string = "+500 Stars";
            } else if(response.productIdentifier == COINS_ITEM_2000) {
                item_bought_string = "+2000 Stars";
            } else if(response.productIdentifier == COINS_ITEM_5000) {
                item_bought_string = "+5000 Stars";
            } else if(response.productIdentifier == COINS_ITEM_15000) {
                item_bought_string = "+15000 Stars";
            } else if(response.productIdentifier == COINS_ITEM_50000) {
                item_bought_string = "+50000 Stars";
            } else if(response.productIdentifier == COINS_ITEM_150000) {
                item_bought_string = "+150000 Stars";
            } else if(response.productIdentifier == ITEM_5_SHIELDS_INGAME) {
                item_bought_string = "+5 Shields";
            } else if(response.productIdentifier == ITEM_5_MEGABULLETS_INGAME) {
                item_bought_string = "+5 Mega Bullets";
            }

            IOSNative.showMessage("Success!!", string.Empty+item_bought_string+" is purchased");
        }

        // This sits outside the receipt check, so a duplicate receipt still restores normal time.
        Time.timeScale = 1;

    }


    /// <summary>
    /// Sets the "ads" flag to 1 whenever the stored value is below 1, and saves at once.
    /// </summary>
    private static void SetAds() {
        int ads_selected = PlayerPrefs.GetInt("ads");
        if(ads_selected < 1) {
            PlayerPrefs.SetInt("ads", 1);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Only restores normal time. Nothing is granted or shown to the player.
    /// </summary>
    private static void onRestoreTransactionFailed() {
        Time.timeScale = 1;
    }
	
	/// <summary>
	/// A failed purchase grants nothing and shows no message. It only restores normal time.
	/// </summary>
	private static void onTransactionFailed(CEvent e) {
        IOSStoreKitResponse response = e.data as IOSStoreKitResponse;
		
        Time.timeScale = 1;
    }
	
	/// <summary>
	/// Only logs the verification JSON. Nothing is granted from this response.
	/// </summary>
	private static void onVerificationResponce(CEvent e) {
		IOSStoreKitVerificationResponse response = e.data as IOSStoreKitVerificationResponse;	
		Debug.Log("ORIGINAL JSON ON: " + response.originalJSON);
	}
	
}
