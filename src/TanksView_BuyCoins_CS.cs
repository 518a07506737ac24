/*
 * Store button for one star pack of coins_val. A click opens an Android yes/no dialog quoting
 * price.text. On YES, coins_val is mapped to a product SKU and a BillingManager_CS purchase
 * starts. While PlayerPrefs "ads" is not positive, a poll every half second removes adsRem once it
 * becomes positive.
 */
using UnityEngine;

public class TanksView_BuyCoins_CS : MonoBehaviour {
	
	public TextMesh price;
	public Transform adsRem;
	public int coins_val = 500;
	
	// Use this for initialization
	void Start () {
		// GetInt gives 0 for a missing key, so adsRem stays until the flag is set above 0.
		int ads = PlayerPrefs.GetInt( "ads" );
		if (ads > 0) {
			if (null != adsRem) {
				Destroy ( adsRem.gameObject );
			}
		} else {
			InvokeRepeating ("UpdateVal", 0.5f, 0.5f);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnClick () {
		AskPurchase();
	}
	
	private void UpdateVal() {
		int ads = PlayerPrefs.GetInt ( "ads" );
		if (ads > 0) {
			if (null != adsRem) {
				Destroy ( adsRem.gameObject );
			}
			// Once the flag is seen, the repeating poll stops.
			CancelInvoke("UpdateVal");
		}
	}
	
	private void StartPurchase() {
		GA.API.Design.NewEvent("TanksView - StartPurchase: " + coins_val, Time.time);
		// Only these six values have a SKU. Any other coins_val logs the event but buys nothing.
		if (coins_val == 500) {
			BillingManager_CS.purchase("500_stars");
		} else if (coins_val == 2000) {
			BillingManager_CS.purchase("2000_stars");
		} else if (coins_val == 5000) {
			BillingManager_CS.purchase("5000_stars");
		} else if (coins_val == 15000) {
			BillingManager_CS.purchase("15000_stars");
		} else if (coins_val == 50000) {
			BillingManager_CS.purchase("50000_stars");
		} else if (coins_val == 150000) {
			BillingManager_CS.purchase("150000_stars");
		}
	}
	
	private void AskPurchase() {
		AndroidDialog dlg = AndroidDialog.Create("Stars Purchase", "Buy " + coins_val + " stars for " + this.price.text + "?");
		dlg.addEventListener("complete", OnDialogClose);
	}
	
	void OnDialogClose(CEvent e)
	{
		AndroidDialogResult result = (AndroidDialogResult) e.data;
			
		AndroidDialog dlg  =  e.dispatcher as AndroidDialog;
		// The listener is detached as soon as this dialog reports its result.
		dlg.removeEventListener("complete", OnDialogClose);
			
		switch (result)
		{
		case AndroidDialogResult.YES:	
			StartPurchase ();
			break;
		// NO and any other result do nothing.
		case AndroidDialogResult.NO:
			break;
		}
	}
}
