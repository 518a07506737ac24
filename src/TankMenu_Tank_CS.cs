/*
 * Represents one tank entry in the tank menu, with a lock state that buying clears. Start treats a
 * saved "tank_N_locked" value above zero as bought and unlocks the entry; otherwise it writes the
 * price into the child label. Clicking a locked entry spends coins if enough are saved, records
 * the purchase and selection, refreshes the "Stars" coin display and removes the unlock label. If
 * coins fall short, it asks "Button_BuyMoreCoins" to open the store. Start also collects every
 * Rotate_CS and TankMenu_Tank_CS under tanks, which Stop_All uses to stop all rotation and
 * deselect every entry.
 */
using UnityEngine;

public class TankMenu_Tank_CS : MonoBehaviour {
	
	public int tankNum;
	public string tankName;
	
	public int price;
	public bool locked;
	
	private Transform tweenTarget;
	private Vector3 mScale;
	private bool mInitDone = false;
	private bool mStarted = false;
	private bool mHighlighted = false;
	
	private Vector3 pressed = new Vector3(1.1f, 1.1f, 1.1f);
	private Vector3 hover = new Vector3(1f, 1f, 1f);
	private float duration = 0.2f;
	
	private bool selected;
	
	private Rotate_CS rotate_cs;
	private Rotate_CS[] rot;
	public Transform tanks;
	private TankMenu_Tank_CS[] tankMenu;
	
	// Use this for initialization
	void Start () {
		rotate_cs = transform.GetComponentInChildren<Rotate_CS>();
		rot = tanks.GetComponentsInChildren<Rotate_CS>();
		tankMenu = tanks.GetComponentsInChildren<TankMenu_Tank_CS>();

		if (locked) {
			// For tankNum 2 the key is "tank_2_locked". Any value above 0 means the tank was
			// bought.
			int got_tank = PlayerPrefs.GetInt("tank_"+tankNum+"_locked");
			if (got_tank > 0) {
				locked = false;
				SetUnlocked();
			}
		}
		if (!locked) {
			SetUnlocked();
		} else {
			UILabel label = transform.GetComponentInChildren<UILabel>();
			label.text = "UNLOCK FOR\n" + price;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnClick() {
		if (locked) {
			BuyTank();
		}
    }
	
	private void BuyTank() {
		int coins = PlayerPrefs.GetInt("coins");
		// With 120 coins and a price of 100, 20 coins are saved and the tank unlocks. With 80
		// coins nothing is spent and the store is requested instead.
		if (coins >= price) {
			GA.API.Design.NewEvent("TanksView - Tank " + tankName + " Buy", Time.time);
			coins -= price;
			PlayerPrefs.SetInt("coins", coins);
			PlayerPrefs.SetInt("tank_"+tankNum+"_locked",1);
			PlayerPrefs.SetInt("tank_selected", tankNum);
			PlayerPrefs.Save();
			GameObject go = GameObject.Find("Stars");
			TanksViewCoins_CS cs = go.GetComponent<TanksViewCoins_CS>();
			cs.UpdateCoins();
			SetUnlocked();
		} else {
			GameObject go = GameObject.Find("Button_BuyMoreCoins");
			if (null != go) {
				go.SendMessage("ToStore", SendMessageOptions.DontRequireReceiver);
			}
		}
	}
	
	private void SetUnlocked() {
		locked = false;
		// FindChild searches only direct children for "Label_Unlock".
		Transform txt_unlock = transform.FindChild("Label_Unlock");
		if (txt_unlock) {
			Destroy(txt_unlock.gameObject);
		}
	}
	
	private void LoadLevels() {
		// Caps the saved selection at 3: tankNum 5 is stored as 3, and the field itself is changed
		// too.
		if (tankNum > 3) {
			tankNum = 3;
		}
		PlayerPrefs.SetInt("tank_selected",tankNum);
		PlayerPrefs.SetString("loading_scene","Levels_1_The_Cave");
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
	}
	
	public void Deselect() {
		selected = false;
		rotate_cs.Rotate(false);
	}
	
	private void Stop_All() {
		for (int i = 0; i < rot.Length; i++) {
			rot[i].Rotate(false);
		}
		for (int i = 0; i < tankMenu.Length; i++) {
			tankMenu[i].Deselect();
		}
	}
	
	public bool IsLocked() {
		return locked;
	}
}
