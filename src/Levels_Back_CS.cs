/*
 * On click, queues the Home scene and opens the Load_Scene loader.
 */
using UnityEngine;

public class Levels_Back_CS : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	}
	
	
	void OnClick() {
		PlayerPrefs.SetString("loading_scene", "Home");
		PlayerPrefs.Save();
		
		Application.LoadLevel("Load_Scene");
	}
}
