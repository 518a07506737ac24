/*
 * Shakes the attached object by placing it at a random offset of up to 1.2 units from its starting
 * local position about every 0.01 s. In Start it also seeds PlayerPrefs: it stores the version
 * when the saved one is lower and, on the first run, grants 5 shields and 5 megabullets.
 */
using UnityEngine;

public class Home_Menu_CS : MonoBehaviour {
	
	Vector3 start_pos;
	float timer = 0.0f;
	float step = 1.2f;
	float timer_step = 0.01f;
	
	int version = 1;
	
	void Start () {
		start_pos = transform.localPosition;
		
		int player_version = PlayerPrefs.GetInt("version");
		if(version > player_version){
			PlayerPrefs.SetInt("version", version);
			PlayerPrefs.Save();
		}
		
		int first_start = PlayerPrefs.GetInt("first_start");
		// GetInt returns 0 for a missing key, so a fresh install takes this branch once.
		if(first_start < 1){
			PlayerPrefs.SetInt("first_start", 1);
			
			PlayerPrefs.SetInt("shields_num", 5);
			PlayerPrefs.SetInt("megabullets_num", 5);
			PlayerPrefs.Save();
		}

	}
	
	void Update () {
		timer += Time.deltaTime;
		if(timer > timer_step){
			timer = 0.0f;
			float x_v = Random.Range(-step, step);
			float y_v = Random.Range(-step, step);
			transform.localPosition = new Vector3(start_pos.x+x_v, start_pos.y+y_v, start_pos.z);
		}
	}
}
