/*
 * Level-select button that reacts only once it is unlocked. Start reads
 * Level_<group>_<level>_unlock, and if that is positive and the level is 13 or lower, it swaps the
 * background sprite and tints the goal valves from saved flags. OnClick then logs an analytics
 * event and loads the level through Load_Scene.
 */
using UnityEngine;
using GA;

public class Level_Button_CS : MonoBehaviour {
	
	public int level_group = 1;
	public int level = 1;
	/// <summary>
	/// Set only by Config; OnClick does nothing while this is false.
	/// </summary>
	bool active = false;
	
	/// <summary>
	/// Levels above this number stay inactive even with an unlock flag; for example, level 14 is
	/// still ignored.
	/// </summary>
	int max_lev_debug = 13;
	
	void Start () {
		Config();
	}
	
	void Update () {
	}
	
	void Config(){
		int player_unlock = PlayerPrefs.GetInt("Level_" + level_group + "_" + level + "_unlock");
		if(player_unlock > 0 && level <= max_lev_debug){
			active = true;
			SetActive();
		}else{
			SetInactive();
		}
	}
	
	void SetActive(){
		Transform bg = transform.FindChild("Background");
		UISlicedSprite bg_sprite = bg.GetComponent<UISlicedSprite>();
		bg_sprite.spriteName = "Level_N_BG";
		
		SetGoals();
	}
	
	void SetInactive(){
	}
	
	/// <summary>
	/// Same valve tinting as the other level button. A positive done, coins or turrets flag turns
	/// Valve_1, Valve_2 or Valve_3 red. This runs only for active buttons.
	/// </summary>
	void SetGoals(){
		Transform valves = transform.FindChild("Valves");
		
		int lev_done = PlayerPrefs.GetInt("Level_" + level_group + "_" + level +"_done");
		if(lev_done > 0){
			Transform valve_1 = valves.FindChild("Valve_" + 1);
			UISlicedSprite valve_1_bg = valve_1.GetComponent<UISlicedSprite>();
			valve_1_bg.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);	
		}
		
		int lev_coins = PlayerPrefs.GetInt("Level_" + level_group + "_" + level +"_coins");
		if(lev_coins > 0){
			Transform valve_2 = valves.FindChild("Valve_" + 2);
			UISlicedSprite valve_2_bg = valve_2.GetComponent<UISlicedSprite>();
			valve_2_bg.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);	
		}
		
		int lev_turrets = PlayerPrefs.GetInt("Level_" + level_group + "_" + level +"_turrets");
		if(lev_turrets > 0){
			Transform valve_3 = valves.FindChild("Valve_" + 3);
			UISlicedSprite valve_3_bg = valve_3.GetComponent<UISlicedSprite>();
			valve_3_bg.color = new Color(1.0f, 0.0f, 0.0f, 1.0f);	
		}
	}
	
	void OnClick() {
		if(active){
			GA.API.Design.NewEvent("LevelsCave - Level_" + level_group + level + " Selected",Time.time);
			
			PlayerPrefs.SetString("loading_scene", "Level_" + level_group + "_" + level);
			PlayerPrefs.SetString("level_selected", "Level_" + level_group + "_" + level);
			PlayerPrefs.Save();
			Application.LoadLevel("Load_Scene");
		}
	}
}
