/*
 * Level-select button that is always clickable. Start makes sure the group's saved max level is at
 * least 1 and tints goal markers from saved per-level flags. OnClick logs an analytics design
 * event, saves the target scene name and goes through the Load_Scene loader.
 */
using UnityEngine;
using GA;

public class Level_Button_1_CS : MonoBehaviour {
	
	public int level_group = 1;
	public int level = 1;

	
	/// <summary>
	/// Config may raise maxlev to 1; Start keeps a higher saved maxlev as it is.
	/// </summary>
	void Start () {
		Config();
		PlayerPrefs.SetInt("group_" + level_group + "_maxlev", Mathf.Max(1, PlayerPrefs.GetInt("group_" + level_group + "_maxlev")));
		PlayerPrefs.Save();
	}
	
	void Update () {
	}
	
	void Config(){
		int player_maxlev = PlayerPrefs.GetInt("group_" + level_group + "_maxlev");
		
		if(player_maxlev < 1){
			PlayerPrefs.SetInt("group_" + level_group + "_maxlev", 1);
			PlayerPrefs.Save();
		}
		
		SetGoals();
	}
	
	/// <summary>
	/// Keys have the form Level_&lt;group&gt;_&lt;level&gt;_&lt;goal&gt;, so group 1, level 3 reads
	/// Level_1_3_done. Each positive flag turns its numbered valve sprite opaque red. The Valves
	/// child and its Valve_1 to Valve_3 children must exist.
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
		
		// Group and level are joined without a separator, so group 1, level 12 logs "LevelsCave -
		// Level_112 Selected".
		GA.API.Design.NewEvent("LevelsCave - Level_" + level_group + level + " Selected",Time.time);
		
		// Load_Scene reads loading_scene in its Start and loads that scene; level_selected is
		// saved separately.
		PlayerPrefs.SetString("loading_scene", "Level_" + level_group + "_" + level);
		PlayerPrefs.SetString("level_selected", "Level_" + level_group + "_" + level);
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
	}
}
