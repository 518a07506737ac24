/*
 * Buys megabullets with coins kept in PlayerPrefs. If "coins" covers cost, it subtracts cost, adds
 * megabullets to the stored count, updates the label, saves and spawns an effect. Too few coins
 * does nothing.
 */
using UnityEngine;

public class TanksView_MegaBulletsButton : MonoBehaviour {
	
	public UILabel label;
	public int cost = 20;
	public int megabullets = 5;
	private int megabullets_num;
	public Transform effect;
	
	// Use this for initialization
	void Start () {
		// A missing key reads as 0.
		megabullets_num = PlayerPrefs.GetInt ( "megabullets_num" );
		label.text = "" + megabullets_num;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		int coins = PlayerPrefs.GetInt ( "coins" );
		
		if (coins >= cost) {
			GA.API.Design.NewEvent("TanksView - MegaBullets", Time.time);
			coins -= cost;
			megabullets_num += megabullets;
			label.text = "" + megabullets_num;
			PlayerPrefs.SetInt ( "coins", coins);
			PlayerPrefs.SetInt ( "megabullets_num", megabullets_num);
			PlayerPrefs.Save();
			Effect();
		}
	}
	
	private void Effect () {
		// The clone is made active, so it shows even when effect itself is an inactive object.
		Transform eff = Instantiate( effect, transform.position, Quaternion.identity) as Transform;
		eff.gameObject.SetActive (true);
	}
}
