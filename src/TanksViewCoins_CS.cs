/*
 * Shows the saved coin count on a child label, reading "coins" from PlayerPrefs every half second,
 * starting 0.5 s after Start. UpdateCoins lets other scripts refresh it at once after changing the
 * count.
 */
using UnityEngine;

public class TanksViewCoins_CS : MonoBehaviour {
		
	private UILabel label;
	
	private float timer = 0.0f;
	
	// Use this for initialization
	void Start () {
		// The label is found only here, so Start must run before UpdateVal or UpdateCoins can
		// work.
		label = transform.GetComponentInChildren<UILabel>();
		int tmpCoins;
		tmpCoins = PlayerPrefs.GetInt("coins");
		label.text = "" + tmpCoins;
		InvokeRepeating("UpdateVal",0.5f,0.5f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void UpdateVal() {
		int tmpCoins;
		tmpCoins = PlayerPrefs.GetInt("coins");
		label.text = "" + tmpCoins;
	}
	
	public void UpdateCoins() {
		int tmpCoins;
		tmpCoins = PlayerPrefs.GetInt("coins");
		label.text = "" + tmpCoins;		
	}
}
