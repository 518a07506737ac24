using UnityEngine;

public class TankMenu_Tank_Button_CS : MonoBehaviour {
	
	public int tank = 0;
	
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Saves the tank number read back by Start_Pos_CS, then opens the chosen level through
	/// Load_Scene.
	/// </summary>
	void OnClick() {
		string level_name = PlayerPrefs.GetString("level_selected");
		PlayerPrefs.SetString("loading_scene", level_name);
		PlayerPrefs.SetInt("tank_selected", tank);
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
	}
}
