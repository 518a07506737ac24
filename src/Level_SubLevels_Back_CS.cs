/*
 * On click, saves backScene (Home by default) as the next scene and opens the Load_Scene loader.
 */
using UnityEngine;

public class Level_SubLevels_Back_CS : MonoBehaviour {
	
	public string backScene = "Home";
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
	void OnClick() {
		PlayerPrefs.SetString("loading_scene", backScene);
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
	}
}
