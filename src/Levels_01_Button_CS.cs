/*
 * On click, queues the Levels_1_The_Cave scene and opens the Load_Scene loader.
 */
using UnityEngine;

public class Levels_01_Button_CS : MonoBehaviour {
	
	void Start () {
	
	}
	void Update () {
	}
	
	void OnClick() {
		PlayerPrefs.SetString("loading_scene", "Levels_1_The_Cave");
		PlayerPrefs.Save();
		
		Application.LoadLevel("Load_Scene");
	}
}
