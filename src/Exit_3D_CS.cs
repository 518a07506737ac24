/*
 * The level exit flashes an EXIT label every 3 seconds. Once the player enters its trigger, it
 * waits 3 more seconds, records progress in PlayerPrefs and sends the loader scene toward the next
 * level or Home. AllCoinsOk and AllTurretsOk store per-level challenge flags under the same
 * Level_group_level key prefix.
 */
using UnityEngine;

public class Exit_3D_CS : MonoBehaviour {

	private float text_timer;
	private float time_to_text = 3;
	private float time_to_exit = 3;

	public Transform part;
	public int level_group;
	public int level;
	private bool exit;

	private int max_lev_debug = 13;
	private int max_lev = 15;

	// Use this for initialization
	void Start () {
		GA.API.Design.NewEvent("Playtime - " + Application.loadedLevelName + " Started" , Time.time);
		text_timer = time_to_text;
		// The exit particle object stays hidden until the player reaches the exit.
		part.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
		text_timer -= Time.deltaTime;
		if (text_timer <= 0)
		{
			text_timer = time_to_text;
			ScoreFlashFollow3D script_text = transform.GetComponent<ScoreFlashFollow3D>();
			ScoreFlash.Instance.PushWorld(script_text, "EXIT");
		}
		if (exit)
		{
			// This countdown starts only after OnTriggerEnter sets exit.
			time_to_exit -= Time.deltaTime;
			if (time_to_exit <= 0)
			{
				PlayerPrefs.SetInt("lose_number", 0);
				PlayerPrefs.Save();

				// This flag has no Save of its own; the Save calls in the branches below write it
				// out.
				PlayerPrefs.SetInt("Level_" + level_group + "_" + level + "_done", 1);
				int next_level = level + 1;
				RemoveAds();

				// With caps of 13 and 15, the lower one decides: finishing level 13 sends the
				// player Home, while level 12 unlocks 13.
				if (next_level > max_lev_debug || next_level > max_lev)
				{
					PlayerPrefs.SetString("loading_scene", "Home");
					PlayerPrefs.Save();
					Application.LoadLevel("Load_Scene");
				}
				else
				{
					PlayerPrefs.SetInt("group_"+level_group + "_maxlev", next_level);
					PlayerPrefs.SetInt("Level_"+level_group + "_"+ next_level + "_unlock", 1);

					string cur_level = "Level_" + level_group + "_" + level;	
					// Level 1 of group 1 leads to the scene Levels_1_The_Cave instead of
					// Level_1_2, though Level_1_2 is still unlocked above.
					if (cur_level == "Level_1_1")
					{
						PlayerPrefs.SetString("loading_scene", "Levels_1_The_Cave");
						PlayerPrefs.Save();
						Application.LoadLevel("Load_Scene");
					}
					else
					{
						PlayerPrefs.SetString("loading_scene", "Level_" + level_group + "_" + next_level);
						PlayerPrefs.Save();
						Application.LoadLevel("Load_Scene");
					}
				}
			}
		}
	}
	
	private void RemoveAds()
	{
		GameObject admob = GameObject.Find("GoogleAds");
		if (null != admob)
		{
			GoogleAds_CS googleAds = admob.GetComponent<GoogleAds_CS>();
			if (null != googleAds)
			{
				googleAds.RemoveIt();
			}
		}
	}

	public void AllCoinsOk()
	{
		PlayerPrefs.SetInt("Level_" + level_group + "_" + level + "_coins", 1);
		PlayerPrefs.Save();
	}

	public void AllTurretsOk()
	{
		PlayerPrefs.SetInt("Level_" + level_group + "_" + level + "_turrets", 1);
		PlayerPrefs.Save();
	}

	public int GetLevelNum()
	{
		return level;
	}

	public int GetGroupNum()
	{
		return level_group;
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			GA.API.Design.NewEvent("Playtime - " + Application.loadedLevelName + " Completed" , Time.time);
			exit = true;
			part.gameObject.SetActive(true);
			other.gameObject.SendMessage("Exit", SendMessageOptions.DontRequireReceiver);
		}
	}
}
