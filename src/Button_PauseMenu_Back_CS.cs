/*
 * When clicked, this restores normal time and removes the ad banner if one exists. It then saves
 * the cave level under loading_scene and opens Load_Scene.
 */
using UnityEngine;

public class Button_PauseMenu_Back_CS : MonoBehaviour {
	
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
	
	
	void OnClick()	{
		
		// The pause overlay leaves time scale near zero, so it is reset before the scene change.
		Time.timeScale = 1.0f;
		
		RemoveAds();
		PlayerPrefs.SetString("loading_scene", "Levels_1_The_Cave");
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
		
	}
	
	void RemoveAds()	{
		
		// Both lookups are null-checked, so a scene without the ad object or its component skips
		// removal.
		GameObject ads_go = GameObject.Find("GoogleAds");
		if(null != ads_go)	{
			GoogleAds_CS ads_cs = ads_go.GetComponent<GoogleAds_CS>();

			if(null != ads_cs)	{
				ads_cs.RemoveIt();
			}
		}
		
	}
	
}
