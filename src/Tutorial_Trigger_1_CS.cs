/*
 * Runs one tutorial step, chosen by trigger_name, by showing and hiding control buttons and guide
 * arrows. Shortly after start it shows only the gravity button. After that, a collider named Body
 * or Box_1_3D entering the trigger, or a call to Clicked, changes the buttons for the current
 * step. Entry often locks the left and right buttons with SetIsDown, and Clicked re-enables them
 * with SetIsActive and usually destroys the step object. On a click, Trigger_7 becomes Trigger_8
 * instead of being destroyed.
 */
using UnityEngine;

public class Tutorial_Trigger_1_CS : MonoBehaviour {
	
	public string trigger_name = "Trigger_1";
	public GameObject button_gravity;
	public GameObject button_fire_1;
	public GameObject button_fire_2;
	public GameObject button_megaBullet;
	public GameObject button_shield;
	public GameObject button_left;
	public GameObject button_right;
	public GameObject arrow_1;
	public GameObject arrow_2;
	public GameObject arrow_3;
	public GameObject arrow_4;
	
	/// <summary>
	/// This is a 0.2-second delay before the initial button layout; setting it to -1 afterwards
	/// keeps that block from running again.
	/// </summary>
	private float time_to_start = 0.2f;
	
	// Use this for initialization
	void Start () {
		// Arrows may be left unassigned in these steps, so each is null-checked before use.
		if (null != arrow_1) {
			arrow_1.SetActive(true);
		}
		
		if (null != arrow_2) {
			arrow_2.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (time_to_start > 0f) {
			time_to_start -= Time.deltaTime;
			if (time_to_start <= 0f) {
				button_gravity.SetActive(true);
				button_fire_1.SetActive(false);
				button_fire_2.SetActive(false);
				button_shield.SetActive(false);
				button_megaBullet.SetActive(false);
				time_to_start = -1f;
			}
		}	
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "Body") {
			if (trigger_name == "Trigger_2") {
				button_left.SendMessage("SetIsDown");
				button_right.SendMessage("SetIsDown");
				button_fire_1.SetActive(false);
				button_gravity.SetActive(false);
				button_fire_2.SetActive(true);
				// Destroy takes effect at the end of the frame, so the arrow_2 update below still
				// runs.
				Destroy(gameObject);
				
				if (null != arrow_2) {
					arrow_2.SetActive(true);
				}
			} else if (trigger_name == "Trigger_1a") {
				if (null != arrow_1) {
					arrow_1.SetActive(false);
				}
			} else if (trigger_name == "Trigger_4" || trigger_name == "Trigger_5") {
				button_left.SendMessage("SetIsDown");
				button_right.SendMessage("SetIsDown");
				button_fire_1.SetActive(true);
				button_gravity.SetActive(false);
				button_fire_2.SetActive(false);
				
				if (null != arrow_3) {
					arrow_3.SetActive(true);
				}
			} else if (trigger_name == "Trigger_6a") {
				button_fire_1.SetActive(true);
				button_gravity.SetActive(true);
				button_fire_2.SetActive(true);
				button_megaBullet.SetActive(true);
				button_shield.SetActive(true);
			} else if (trigger_name == "Trigger_6") {
				button_left.SendMessage("SetIsDown");
				button_right.SendMessage("SetIsDown");
				button_fire_1.SetActive(false);
				button_gravity.SetActive(false);
				button_fire_2.SetActive(false);
				button_shield.SetActive(true);
			} else if (trigger_name == "Trigger_7a") {
				button_fire_1.SetActive(false);
				button_gravity.SetActive(false);
				button_fire_2.SetActive(false);
				button_shield.SetActive(false);
				button_megaBullet.SetActive(true);
			} else if (trigger_name == "Trigger_7") {
				button_megaBullet.SetActive(true);
			} else if (trigger_name == "Trigger_8") {
				if (null != arrow_4) {
					arrow_4.SetActive(true);
				}
			}
		} else if (other.gameObject.name == "Box_1_3D") {
			// Trigger_3 completes when the object named Box_1_3D enters, not the Body, and does
			// the same as its Clicked branch.
			if (trigger_name == "Trigger_3") {
				button_left.SendMessage("SetIsActive", true);
				button_right.SendMessage("SetIsActive", true);
				button_fire_1.SetActive(false);
				button_gravity.SetActive(true);
				button_fire_2.SetActive(true);
				Destroy(gameObject);
				
				if (null != arrow_2) {
					arrow_2.SetActive(false);
				}
			}
		}
	}
	
	public void Clicked() {
		if (trigger_name == "Trigger_7") {
			button_fire_1.SetActive(true);
			button_fire_1.SendMessage("Tutorial_2_Active");
			button_gravity.SetActive(false);
			button_fire_2.SetActive(false);
			button_shield.SetActive(false);
			button_megaBullet.SetActive(false);
			// Renaming both the step and the object keeps this trigger alive for the Trigger_8
			// branch, whose next click hides arrow_4 and destroys the object.
			trigger_name = "Trigger_8";
			gameObject.name = "Tutorial_8";
		} else if (trigger_name == "Trigger_4" || trigger_name == "Trigger_5") {
			button_left.SendMessage("SetIsActive", true);
			button_right.SendMessage("SetIsActive", true);
			button_fire_1.SetActive(true);
			button_gravity.SetActive(true);
			button_fire_2.SetActive(true);
			Destroy(gameObject);
			
			if (null != arrow_3) {
				arrow_3.SetActive(false);
			}
		} else if (trigger_name == "Trigger_6") {
			button_left.SendMessage("SetIsActive", true);
			button_right.SendMessage("SetIsActive", true);
			button_fire_1.SetActive(true);
			button_gravity.SetActive(true);
			button_fire_2.SetActive(true);
			button_shield.SetActive(true);
			Destroy(gameObject);
		} else if (trigger_name == "Trigger_8") {
			arrow_4.SetActive(false);
			Destroy(gameObject);
		} else if (trigger_name == "Trigger_3") {
			button_left.SendMessage("SetIsActive", true);
			button_right.SendMessage("SetIsActive", true);
			button_fire_1.SetActive(false);
			button_gravity.SetActive(true);
			button_fire_2.SetActive(true);
			Destroy(gameObject);
			
			if (null != arrow_2) {
				arrow_2.SetActive(false);
			}
		}
	}
}
