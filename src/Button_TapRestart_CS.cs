using UnityEngine;

public class Button_TapRestart_CS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	/// <summary>
	/// Restores normal time, then reloads the current level through Load_Scene.
	/// </summary>
	void OnClick()	{
		
		Time.timeScale = 1.0f;
		PlayerPrefs.SetString("loading_scene", Application.loadedLevelName);
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
		
	}
	
}
