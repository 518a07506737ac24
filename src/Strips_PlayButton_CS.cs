using UnityEngine;

public class Strips_PlayButton_CS : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick() {
		PlayerPrefs.SetInt("strips_played", 1);
		PlayerPrefs.SetInt("tank_selected", 1);
		PlayerPrefs.SetString("loading_scene","Level_"+1+"_"+1);
		PlayerPrefs.SetString("level_selected","Level_"+1+"_"+1);
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
    }
}
