/*
 * Buys one-point upgrades of a tank stat saved as "tank_N_<valName>", capped by
 * "tank_N_<valName>_max", and shows progress on a slider. Start scales the slider width with the
 * cap and sets its fill to val/max. A click on a bought tank below its cap spends price coins,
 * adds 1 to the stat and saves.
 */
using UnityEngine;

public class TanksView_AddButton_CS : MonoBehaviour {

	public UISlider slider;
	private float val;
	private float maxVal;
	public int tank = 1;
	public string valName = "health";
	public int price = 50;
		
	// Use this for initialization
	void Start () {
		val = PlayerPrefs.GetFloat("tank_"+tank+"_"+valName);
		maxVal = PlayerPrefs.GetFloat("tank_"+tank+"_"+valName+"_max");
		Debug.Log ("Tank: "+tank+"  val: "+val+"  max: "+maxVal);
		
		float scaleX = slider.transform.localScale.x;
		// Width scales with max/10: a cap of 5 halves the slider and a cap of 20 doubles it, so
		// each point fills the same width.
		scaleX *= (maxVal/10);
				
		slider.transform.localScale = new Vector3(scaleX, slider.transform.localScale.y, slider.transform.localScale.z);
		slider.sliderValue = val/maxVal;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnClick() {
		int got_tank = PlayerPrefs.GetInt("tank_"+tank+"_locked");
		// A "tank_N_locked" value above zero marks the tank as bought; it is the same key
		// TankMenu_Tank_CS writes on purchase.
		if (got_tank > 0 && val < maxVal) {
			int coins = PlayerPrefs.GetInt("coins");
			if (coins >= price) {
				coins -= price;
				if (coins < 0) {
					coins = 0;
				}
				PlayerPrefs.SetInt("coins", coins);
				val ++;
				PlayerPrefs.SetFloat("tank_"+tank+"_"+valName, val);
				PlayerPrefs.Save();
				UpdateVal();
			}
		}
    }
	
	private void UpdateVal() {
		slider.sliderValue = val/maxVal;
	}
}
