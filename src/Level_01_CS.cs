/*
 * Sets up the level's touch buttons. Start hides the fire and gravity buttons and shows jump, and
 * each Trigger_N method reveals one button and sends it a Jumping message.
 */
using UnityEngine;

public class Level_01_CS : MonoBehaviour {
	
	GameObject button_grav;
	GameObject button_fire_1;
	GameObject button_fire_2;

	/// <summary>
	/// GameObject.Find skips inactive objects, so these references are cached here before the
	/// buttons are hidden.
	/// </summary>
	void Start () {
		button_fire_1 = GameObject.Find("Button_Fire_1");
		button_fire_1.SetActive(false);
		
		button_fire_2 = GameObject.Find("Button_Fire_2");
		button_fire_2.SetActive(false);
		
		GameObject button_jump = GameObject.Find("Button_Jump");
		button_jump.SetActive(true);
		
		button_grav = GameObject.Find("Button_Gravity");
		button_grav.SetActive(false);
	}
	
	void Update () {
	}
	
	public void Trigger_1(){
		button_grav.SetActive(true);
		button_grav.SendMessage("Jumping");
	}
	
	/// <summary>
	/// Unlike Trigger_1, this does not activate the button; it only re-sends Jumping.
	/// </summary>
	public void Trigger_2(){
		button_grav.SendMessage("Jumping");
	}
	
	public void Trigger_3(){
		button_fire_1.SetActive(true);
		button_fire_1.SendMessage("Jumping");
	}
	
	public void Trigger_4(){
		button_fire_2.SetActive(true);
		button_fire_2.SendMessage("Jumping");
	}
	
}
