/*
 * Buys shields with coins kept in PlayerPrefs. For example, 45 coins at cost 20 leaves 25 and adds
 * shields to "shields_num". Both keys are saved, then the label is refreshed and the effect
 * spawned.
 */
using UnityEngine;

public class TanksView_ShieldsButton : MonoBehaviour {
	
	public UILabel label;
	public int cost = 20;
	public int shields = 5;
	private int shields_num;
	public Transform effect;
	
	// Use this for initialization
	void Start () {
		shields_num = PlayerPrefs.GetInt ( "shields_num" );
		label.text = "" + shields_num;
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {
		// Coins are reread on each click, so changes made elsewhere are seen.
		int coins = PlayerPrefs.GetInt ( "coins" );
		if (coins >= cost) {
			GA.API.Design.NewEvent("TanksView - Shields", Time.time);
			coins -= cost;
			shields_num += shields;
			label.text = "" + shields_num;
			PlayerPrefs.SetInt ( "coins", coins);
			PlayerPrefs.SetInt ( "shields_num", shields_num);
			PlayerPrefs.Save();
			Effect();
		}
	}
	
	private void Effect () {
		Transform eff = Instantiate( effect, transform.position, Quaternion.identity) as Transform;
		eff.gameObject.SetActive (true);
	}
}
