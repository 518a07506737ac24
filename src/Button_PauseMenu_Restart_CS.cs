/*
 * When clicked, this restores normal time, removes the ad banner and reopens the current level
 * through Load_Scene.
 */
using UnityEngine;

public class Button_PauseMenu_Restart_CS : MonoBehaviour {
	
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
		
		Time.timeScale = 1.0f;
		
		RemoveAds();
		
		// Unlike the Back button's fixed cave level, this stores the name of the scene now
		// playing, so the same level is loaded.
		PlayerPrefs.SetString("loading_scene", Application.loadedLevelName);
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
		
	}
	
	void RemoveAds()	{
		
		GameObject ads_go = GameObject.Find("GoogleAds");
		if(null != ads_go)	{
			GoogleAds_CS ads_cs = ads_go.GetComponent<GoogleAds_CS>();

			if(null != ads_cs)	{
				ads_cs.RemoveIt();
			}
		}
		
	}
	
}
