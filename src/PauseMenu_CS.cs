/*
 * Fills the pause menu with the current level number, read from the Exit_3_3D object. It lights up
 * to three check sprites from PlayerPrefs flags for that level. Check repeats those lookups after
 * Start.
 */
using UnityEngine;

public class PauseMenu_CS : MonoBehaviour {
	public UILabel level_num;
	int level;
	int level_group;
	Exit_3D_CS exit;
	UISprite check_done;
	UISprite check_coins;
	UISprite check_turrets;

	// Use this for initialization
	void Start () {
		GameObject exit_object = GameObject.Find("Exit_3_3D");
		exit = exit_object.GetComponent<Exit_3D_CS>();
		
		level = exit.GetLevelNum();
		level_group = exit.GetGroupNum();
		level_num.text = "" + level;

		CheckIfDone();
		CheckCoins();
		CheckTurrets();
	}
	
	public void Check()
	{
		Debug.Log("Test");
		CheckIfDone();
		CheckCoins();
		CheckTurrets();
	}

	void CheckIfDone()
	{
		// Keys join group and level, so group 2 level 5 reads "Level_2_5_done". A missing key
		// reads 0 and leaves the sprite unchanged.
		int done = PlayerPrefs.GetInt("Level_" + level_group + "_" + level + "_done");
		if( done > 0 )
		{
			Transform child = transform.FindChild("Check_1");
			check_done = child.GetComponent<UISprite>();
			// Sprites are only switched on here and never back off.
			check_done.spriteName = "Level_Data_Check_On";
		}
	}

	void CheckCoins()
	{
		int coins = PlayerPrefs.GetInt("Level_" + level_group + "_" + level + "_coins");
		if( coins > 0 )
		{
			Transform child = transform.FindChild("Check_2");
			check_coins = child.GetComponent<UISprite>();
			check_coins.spriteName = "Level_Data_Stars_On";
		}
	}
	void CheckTurrets()
	{
		int turrets = PlayerPrefs.GetInt("Level_" + level_group + "_" + level + "_turrets");
		if( turrets > 0 )
		{
			Transform child = transform.FindChild("Check_3");
			check_turrets = child.GetComponent<UISprite>();
			check_turrets.spriteName = "Level_Data_Enemy_On";
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
