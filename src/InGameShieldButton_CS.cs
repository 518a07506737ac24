/*
 * Runs the in-game shield button. A click spends one stored shield from PlayerPrefs "shields_num"
 * and gives it to the player. With none left, it nearly stops time and offers a shield pack in an
 * Android dialog. Awake initializes BillingManager_CS, and UpdateVal polls its isInited flag every
 * half second before reading the pack's price. Purchased and NotPurchased return time to normal
 * speed.
 */
using UnityEngine;

public class InGameShieldButton_CS : MonoBehaviour
{
	Player_3D_3_CS			player_cs;
	float					counter = 1f;
	string					price = "...";
	public UILabel			label;
	int						shields_num;
	public Transform		effect;
	public bool				tutorial;

	void Awake()
	{
		BillingManager_CS.init();
	}
	// Use this for initialization
	void Start ()
	{
		shields_num = PlayerPrefs.GetInt("shields_num");
		label.text = "" + shields_num;
		InvokeRepeating("UpdateVal", 0.5f, 0.5f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}

	void OnClick()
	{
		if( Time.timeScale > 0.5f )
		{
		if( tutorial == true )
		{
			GameObject tut = GameObject.Find("Tutorial_6");
			if( null != tut )
			{
				tut.SendMessage("Clicked");
			}
		}

		if( null == player_cs )
		{
			player_cs = GameObject.Find("Player").GetComponent<Player_3D_3_CS>();
		}
		// Nothing happens while a shield is already up, so no shield is spent and the store does
		// not open.
		if( false == player_cs.ShieldActive() )
		{
			if( shields_num > 0 )
			{
				ActivateShield();
			}
			else
			{
				StartStore();
			}
		}
		} // timescale
	}

	void StartStore()
	{
		Time.timeScale = 0.00000001f;
		AndroidDialog dialog = AndroidDialog.Create("Emergency Shields On Sale", "Buy +5 Discounted Shields for " + price + "?");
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
			BillingManager_CS.purchase("5_emergency_shields");
			break;
		case AndroidDialogResult.NO:
			RemoveStore();
			break;
		}
	}
	
	public void Purchased()
	{
		Time.timeScale = 1f;
		shields_num = PlayerPrefs.GetInt("shields_num");
		label.text = "" + shields_num;

		if( shields_num > 0 )
		{
			ActivateShield();
		}
	}
	
	public void NotPurchased()
	{
		Time.timeScale = 1f;
	}

	public void ActivateShield()
	{
		if( null == player_cs )
		{
			player_cs = GameObject.Find("Player").GetComponent<Player_3D_3_CS>();
		}
		player_cs.AddShield(1);
		Effect();
		shields_num--;
		label.text = "" + shields_num;
		// Saving right after the decrement keeps PlayerPrefs in step, because UpdateVal reloads
		// the label from it every half second.
		PlayerPrefs.SetInt("shields_num", shields_num);
		PlayerPrefs.Save();
	}

	void Effect()
	{
		// The effect is parented to the label first and then placed at local z -20, so it sits at
		// that offset from the label wherever the label is.
		Vector3		vec3 = new Vector3(0f, 0f, -20f);
		Transform	tran = (Transform)Instantiate(effect, vec3, Quaternion.identity);
		tran.parent = label.transform;
		tran.localPosition = vec3;
		tran.localScale = new Vector3(1f, 1f, 1f);
		tran.gameObject.SetActive(true);
	}
	
	public void UpdateVal()
	{
		shields_num = PlayerPrefs.GetInt("shields_num");
		label.text = "" + shields_num;

		if( counter >= 0 )
		{
			if( BillingManager_CS.isInited == true )
			{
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
						price = item.price;
						break;
					case "5_emergency_megabullets":
						break;
					}
				}
			}
			else
			{
				// While billing is not ready, the counter steps down by the last frame's time and
				// wraps to 1 (for example 1 - 0.02 = 0.98). It never turns negative, so polling
				// goes on.
				counter -= Time.deltaTime;
				if( counter <= 0 )
					counter = 1f;
			}
		}
	}
}
