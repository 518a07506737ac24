using UnityEngine;

public class TankMenu_Back_Button_CS : MonoBehaviour {
	
	public int tank = 1;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Stores the target scene in loading_scene, then opens Load_Scene.
	/// </summary>
	void OnClick() {
		PlayerPrefs.SetString("loading_scene", "Levels_1_The_Cave");
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
	}
}
