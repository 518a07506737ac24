/*
 * Drives an in-game button that spends one stored mega bullet from the count kept in PlayerPrefs
 * under "megabullets_num". When the count is zero, it nearly freezes time and shows an Android
 * dialog that offers a pack through BillingManager_CS. The dialog's answer either starts a
 * purchase or restores time. After a purchase, Purchased reloads the count and spends one at once.
 * UpdateVal runs every half second to show the stored count on the label and, once billing is
 * ready, to copy the pack's store price into the dialog text.
 */
using UnityEngine;

public class InGameMegaBulletButton_CS : MonoBehaviour
{
	Player_3D_3_CS			player_cs;
	float					counter = 1f;
	string					price = "...";
	public UILabel			label;
	int						megabullet_num;
	public Transform		effect;
	public bool				tutorial;

	// Use this for initialization
	void Start ()
	{
		megabullet_num = PlayerPrefs.GetInt("megabullets_num");
		label.text = "" + megabullet_num;
		InvokeRepeating("UpdateVal", 0.5f, 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnClick()
	{
		// Clicks are ignored while time runs below half speed, and that includes the near-zero
		// scale set while the store dialog is open.
		if( Time.timeScale > 0.5f )
		{
		if( null == player_cs )
		{
			player_cs = GameObject.Find("Player").GetComponent<Player_3D_3_CS>();
		}

		if( tutorial == true )
		{
			GameObject tut = GameObject.Find("Tutorial_8");
			if( null != tut )
			{
				tut.SendMessage("Clicked");
			}
		}

		if( megabullet_num > 0 )
		{
			ActivateMegaBullets();
		}
		else
		{
			StartStore();
		}
		} // timescale
	}

	void StartStore()
	{
		// A tiny non-zero scale keeps play almost stopped behind the dialog. It also makes OnClick
		// ignore more clicks until a result handler sets the scale back to 1.
		Time.timeScale = 0.00000001f;
		AndroidDialog dialog = AndroidDialog.Create("Emergency Mega Bullets On Sale", "Buy +5 Discounted Mega Bullets for " + price + "!");
		dialog.addEventListener("complete", OnDialogClose);
	}
	
	void RemoveStore()
	{
		Time.timeScale = 1f;
	}
	
	void OnDialogClose(CEvent e)
	{
		(e.dispatcher as AndroidDialog).removeEventListener("complete", OnDialogClose);
		switch((AndroidDialogResult)e.data) {
		case AndroidDialogResult.YES:
			BillingManager_CS.purchase("5_emergency_megabullets");
			break;
		case AndroidDialogResult.NO:
			RemoveStore();
			break;
		}
	}
	
	public void Purchased()
	{
		Time.timeScale = 1f;
		// The count is read again from PlayerPrefs, so the purchase must already have stored the
		// new total there before this runs.
		megabullet_num = PlayerPrefs.GetInt("megabullets_num");
		label.text = "" + megabullet_num;

		if( megabullet_num > 0 )
		{
			ActivateMegaBullets();
		}
	}
	
	public void NotPurchased()
	{
		Time.timeScale = 1f;
	}

	public void ActivateMegaBullets()
	{
		player_cs.MegaBullet(3);
		Effect();
		megabullet_num--;
		label.text = "" + megabullet_num;
		PlayerPrefs.SetInt("megabullets_num", megabullet_num);
		PlayerPrefs.Save();
	}

	void Effect()
	{
		GameObject fire_button = GameObject.Find("Button_Fire_1");
		if( null != fire_button )
		{
			Transform	tran = (Transform)Instantiate(effect, fire_button.transform.position, Quaternion.identity);
			tran.parent = fire_button.transform;
			tran.localPosition = new Vector3(0f, 0f, 0f);
			tran.localScale = new Vector3(1f, 1f, 1f);
			tran.gameObject.SetActive(true);
		}
	}

	public void UpdateVal()
	{
		megabullet_num = PlayerPrefs.GetInt("megabullets_num");
		label.text = "" + megabullet_num;

		if( counter >= 0 )
		{
			if( BillingManager_CS.isInited == true )
			{
				// A negative counter fails the check above, so the price is looked up only once
				// after billing reports ready.
				counter = -1f;
				foreach( GoogleProductTemplate item in Singletone< AndroidInAppPurchaseManager >.instance.inventory.products )
				{
					switch(item.SKU)
					{
					case "500_stars":
						break;
					case "2000_stars":
						break;
					case "5000_stars":
						break;
					case "5_emergency_shields":
						break;
					case "5_emergency_megabullets":
						price = item.price;
						break;
					}
				}
			}
			else
			{
				counter -= Time.deltaTime;
				if( counter <= 0 )
					counter = 1f;
			}
		}
	}
}
