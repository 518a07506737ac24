using UnityEngine;

public class Button_Restart_CS : MonoBehaviour {
	
	private bool is_down;
	
	// Use this for initialization
	void Start () {
		
		CheckPlatform();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	void CheckPlatform()	{
		
	}
	
	
	/// <summary>
	/// Reloads the current scene directly, without going through Load_Scene.
	/// </summary>
	void OnPress(bool isDown)	{
		
		Application.LoadLevel(Application.loadedLevelName);
		
	}
	
	void OnClick()	{
		
	}
	
}
