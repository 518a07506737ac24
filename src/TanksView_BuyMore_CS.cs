/*
 * Slides the tanks view and the store panel in opposite directions and fills in the store's price
 * labels. Awake starts billing setup. Each Update eases both panels toward their targets with
 * SmoothDamp, and until billing reports it is initialised it keeps checking. Once it is, each
 * product's price string goes to the label for its SKU. ToStore toggles between the two views,
 * while Return always goes back to the tanks view.
 */
using UnityEngine;
using System.Collections.Generic;

public class TanksView_BuyMore_CS : MonoBehaviour {
	
	/// <summary>
	/// The tanks view moves this object's parent and the store moves store; each has its own
	/// SmoothDamp velocity.
	/// </summary>
	private float tanks_smooth_time = 0.25f;
	private float tanks_vel_x;
	private float destPos;
	private float store_smooth_time = 0.25f;
	private float store_vel_x;
	private bool isOut;
	public Transform store;
	/// <summary>
	/// Starts at dist, the closed position of the store.
	/// </summary>
	private float storeDestPos = 3500f;
	
	private float dist  = 3500f;
	
	public TextMesh labelPriceItem500;
	public TextMesh labelPriceItem2000;
	public TextMesh labelPriceItem5000;
	public TextMesh labelPriceItem15000;
	public TextMesh labelPriceItem50000;
	public TextMesh labelPriceItem150000;
	
	/// <summary>
	/// Positive while waiting for billing. It is set to -1 after prices are filled in, so the
	/// product lookup runs once.
	/// </summary>
	private float counter  = 1;
	
	private static Dictionary<string, int> dg;
	
	// Use this for initialization
	void Awake () {
		BillingManager_CS.init ();
	}
	
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		TanksOut();
		if (counter >= 0) {
			if (BillingManager_CS.isInited) {
				counter = -1;
				foreach  (GoogleProductTemplate pt in Singletone<AndroidInAppPurchaseManager>.instance.inventory.products) {
					Debug.Log("Title: " + pt.title + "   Prezzo: " + pt.price);
					switch (pt.SKU)
					{
					case "500_stars":
						labelPriceItem500.text = pt.price;
						break;
					case "2000_stars":
						labelPriceItem2000.text = pt.price;
						break;
					case "5000_stars":
						labelPriceItem5000.text = pt.price;
						break;
					case "15000_stars":
						labelPriceItem15000.text = pt.price;
						break;
					case "50000_stars":
						labelPriceItem50000.text = pt.price;
						break;
					case "150000_stars":
						labelPriceItem150000.text = pt.price;
						break;
					// The emergency item SKUs have no label here and are skipped.
					case "5_emergency_shields":
						break;
					case "5_emergency_megabullets":
						break;
					}
				}
			} else {
				// The countdown resets to 1 on reaching 0, so counter stays positive while waiting
				// and isInited is checked every frame.
				counter -= Time.deltaTime;
				if (counter <= 0) {
					counter = 1;
				}
			}
		}
	}
	
	void OnClick () {
		GA.API.Design.NewEvent("TanksView - ToStore", Time.time);
		ToStore();
	}
	
	public void ToStore () {
		
		if (!isOut) {
			isOut = true;
			// Opening moves the tanks view to -3500 and brings the store to 0.
			destPos = -dist;
			storeDestPos = 0f;
		} else {
			isOut = false;
			destPos = 0f;
			storeDestPos = dist;
		}
	}
	
	public void Return () {
		isOut = false;
		destPos = 0f;
		storeDestPos = dist;
	}
	
	void TanksOut () {
		float newPosX = Mathf.SmoothDamp (transform.parent.localPosition.x, destPos, ref tanks_vel_x, tanks_smooth_time);
		transform.parent.localPosition = new Vector3 (newPosX, transform.parent.localPosition.y, transform.parent.localPosition.z);
		
		float newStoreX = Mathf.SmoothDamp (store.localPosition.x, storeDestPos, ref store_vel_x, store_smooth_time);
		store.localPosition =new Vector3 (newStoreX, store.localPosition.y, store.localPosition.z);
	}
}
