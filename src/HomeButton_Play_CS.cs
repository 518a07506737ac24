/*
 * This is the home-screen play button. Start makes sure a tank is selected. On the first run only,
 * it saves starting health, power and shield values, each with a cap, for tanks 1 to 6, and marks
 * this with tanks_init. A click either starts the intro strips or queues the cave level through
 * Load_Scene.
 */
using UnityEngine;

public class HomeButton_Play_CS : MonoBehaviour {
	
	public Strip_CS strips_cs;
	
	private bool strips_on = false;
	
	// Use this for initialization
	void Start () {
	
		strips_on = false;
		
		// GetInt returns 0 for a missing key, so a fresh install selects tank 1.
		if(PlayerPrefs.GetInt("tank_selected")<1)	{
			PlayerPrefs.SetInt("tank_selected", 1);
			PlayerPrefs.Save();
		}
		
		
		int tank_started = PlayerPrefs.GetInt("tanks_init");
		// Once tanks_init is 1, later starts leave the saved stats alone, so upgrades saved since
		// then are kept.
		if(tank_started<1)	{
			
			// Each stat has a starting value and a _max cap; for example, tank 1 starts at health
			// 1 out of 5.
			PlayerPrefs.SetFloat("tank_1_health", 1f);
			PlayerPrefs.SetFloat("tank_1_health_max", 5f);
			PlayerPrefs.SetFloat("tank_1_power", 1f);
			PlayerPrefs.SetFloat("tank_1_power_max", 4f);
			PlayerPrefs.SetFloat("tank_1_shield", 2f);
			PlayerPrefs.SetFloat("tank_1_shield_max", 5f);
			
			PlayerPrefs.SetFloat("tank_2_health", 2f);
			PlayerPrefs.SetFloat("tank_2_health_max", 6f);
			PlayerPrefs.SetFloat("tank_2_power", 2f);
			PlayerPrefs.SetFloat("tank_2_power_max", 6f);
			PlayerPrefs.SetFloat("tank_2_shield", 1f);
			PlayerPrefs.SetFloat("tank_2_shield_max", 5f);
			
			PlayerPrefs.SetFloat("tank_3_health", 3f);
			PlayerPrefs.SetFloat("tank_3_health_max", 7f);
			PlayerPrefs.SetFloat("tank_3_power", 2f);
			PlayerPrefs.SetFloat("tank_3_power_max", 6f);
			PlayerPrefs.SetFloat("tank_3_shield", 3f);
			PlayerPrefs.SetFloat("tank_3_shield_max", 8f);
			
			PlayerPrefs.SetFloat("tank_4_health", 4f);
			PlayerPrefs.SetFloat("tank_4_health_max", 8f);
			PlayerPrefs.SetFloat("tank_4_power", 4f);
			PlayerPrefs.SetFloat("tank_4_power_max", 9f);
			PlayerPrefs.SetFloat("tank_4_shield", 4f);
			PlayerPrefs.SetFloat("tank_4_shield_max", 8f);

			PlayerPrefs.SetFloat("tank_5_health", 5f);
			PlayerPrefs.SetFloat("tank_5_health_max", 10f);
			PlayerPrefs.SetFloat("tank_5_power", 4f);
			PlayerPrefs.SetFloat("tank_5_power_max", 9f);
			PlayerPrefs.SetFloat("tank_5_shield", 5f);
			PlayerPrefs.SetFloat("tank_5_shield_max", 9f);
			
			PlayerPrefs.SetFloat("tank_6_health", 6f);
			PlayerPrefs.SetFloat("tank_6_health_max", 10f);
			PlayerPrefs.SetFloat("tank_6_power", 5f);
			PlayerPrefs.SetFloat("tank_6_power_max", 10f);
			PlayerPrefs.SetFloat("tank_6_shield", 4f);
			PlayerPrefs.SetFloat("tank_6_shield_max", 10f);
			
			// The flag and all eighteen values above are written to disk together by the Save call
			// below.
			PlayerPrefs.SetInt("tanks_init",1);
			PlayerPrefs.Save();
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(!strips_on)	{
			 
		}
		
	}
	
	void OnClick() {
		
		StartGame();
		
	}
	
	void StartGame()	{
		
		int strips_played = PlayerPrefs.GetInt("strips_played");
		// A missing strips_played key reads as 0, so a first run goes to the strips when a
		// Strip_CS is assigned.
		if(strips_played<1)	{
			
			if(strips_cs)	{
						
				strips_cs.StartStrips();
						
			}else{
				
				// Without a Strip_CS, the intro is skipped and this runs the same cave load as the
				// else branch.
				PlayerPrefs.SetString("loading_scene", "Levels_1_The_Cave");
				PlayerPrefs.Save();
				Application.LoadLevel("Load_Scene");
				
			}
			
		}else{
			
			PlayerPrefs.SetString("loading_scene", "Levels_1_The_Cave");
			PlayerPrefs.Save();
			Application.LoadLevel("Load_Scene");
			
		}
		
	}
	
}
