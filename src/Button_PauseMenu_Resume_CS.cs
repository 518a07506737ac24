/*
 * When clicked, this resumes play by sending SetPause(false) to the pause button's object, which
 * starts that object's fade-out. Each frame it also polls two joystick buttons: one reloads the
 * current level through Load_Scene and the other loads Home.
 */
using UnityEngine;

public class Button_PauseMenu_Resume_CS : MonoBehaviour {
	
	private bool is_down;
	
	public Transform pause_button;
	
	// Use this for initialization
	void Start () {
		
		CheckPlatform();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// GetKeyDown fires once per press, and the else-if means only one of the two scene changes
		// can start in a frame.
		if(Input.GetKeyDown(KeyCode.JoystickButton15))	{
			
			Time.timeScale = 1.0f;
			PlayerPrefs.SetString("loading_scene", Application.loadedLevelName);
			PlayerPrefs.Save();
			Application.LoadLevel("Load_Scene");
			
		}else if(Input.GetKeyDown(KeyCode.JoystickButton10))	{
			
			Time.timeScale = 1.0f;
			PlayerPrefs.SetString("loading_scene", "Home");
			PlayerPrefs.Save();
			Application.LoadLevel("Load_Scene");
			
		}
		
	}
	
	void CheckPlatform()	{
		
	}
	
	
	void OnClick()	{
		
		// DontRequireReceiver means nothing is reported if that object has no SetPause method.
		pause_button.transform.gameObject.SendMessage("SetPause", false, SendMessageOptions.DontRequireReceiver);
		
	}
	
}
