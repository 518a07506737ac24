/*
 * Carousel of six tanks spaced step apart. Start marks tank 1 usable and restores the saved
 * selection, defaulting to 1. Update eases the x position toward the selected slot. ToLeft and
 * ToRight stay within 1 to 6 and save the selection only when that tank's "tank_N_locked" key is
 * above 0, so other tanks can be viewed but not chosen.
 */
using UnityEngine;

public class TanksView_Tanks : MonoBehaviour {
	
	private float target_x;
	private bool[] tanksUnlock = new bool[6];
	private float step = 500f;
	private float pos_x_vel;
	private float pos_x_smooth_time = 0.35f;
	private int selectedTank;
	
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("tank_1_locked", 1);
		selectedTank = PlayerPrefs.GetInt( "tank_selected" );
		if (selectedTank < 1) {
			selectedTank = 1;
			PlayerPrefs.SetInt ("tank_selected", 1);
		}
		PlayerPrefs.Save();
		// For example, tank 3 gives -(3-1)*500 = -1000.
		target_x = -(selectedTank-1) * step;
	}
	
	// Update is called once per frame
	void Update () {
		float newPosX = Mathf.SmoothDamp (transform.localPosition.x, target_x, ref pos_x_vel, pos_x_smooth_time);
		transform.localPosition = new Vector3 (newPosX, transform.localPosition.y, transform.localPosition.z);
	}
	
	public void ToLeft() {
		if (selectedTank > 1) {
			selectedTank -= 1;
			int lock1 = PlayerPrefs.GetInt( "tank_" + selectedTank + "_locked" );
			// A key value above 0 marks the tank as selectable; tank 1's key is forced to 1 in
			// Start.
			if (lock1 > 0) {
				PlayerPrefs.SetInt ("tank_selected", selectedTank);
				PlayerPrefs.Save();
			}
			target_x = -(selectedTank-1) * step;
		}
	}
	
	public void ToRight() {
		if (selectedTank < 6) {
			selectedTank += 1;
			int lock1 = PlayerPrefs.GetInt( "tank_" + selectedTank + "_locked" );
			if (lock1 > 0) {
				PlayerPrefs.SetInt ("tank_selected", selectedTank);
				PlayerPrefs.Save();
			}
			target_x = -(selectedTank-1) * step;
		}
	}
}
