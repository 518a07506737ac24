/*
 * Loads the scene name other scripts last saved under loading_scene.
 */
using UnityEngine;

public class Loading_Scene_CS : MonoBehaviour {
	
	void Start () {
		string next_level = PlayerPrefs.GetString("loading_scene");
		Application.LoadLevel(next_level);
	}
	
	void Update () {
	}
}
