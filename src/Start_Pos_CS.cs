/*
 * Spawns the selected player prefab at this object's position and rotation after 1 second, then
 * destroys itself after 3 seconds.
 */
using UnityEngine;

public class Start_Pos_CS : MonoBehaviour {
	
	public Transform[] players;
	private bool player_ready = false;
	private int player_selected;
	private float time_to_player = 1f;
	private float time_to_destroy = 3f;
	
	// Use this for initialization
	void Start () {
		// The stored tank_selected is 1-based, so 2 selects players[1]. A missing key reads as 0,
		// which gives -1 and is clamped to the first prefab.
		player_selected = PlayerPrefs.GetInt("tank_selected")-1;
		if (player_selected < 0) player_selected = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (!player_ready) {
			time_to_player -= Time.deltaTime;
			if (time_to_player < 0f) {
				player_ready = true;
				Instantiate(players[player_selected], transform.position, transform.rotation);
			}
		}
		time_to_destroy -= Time.deltaTime;
		if (time_to_destroy < 0f) {
			Destroy(gameObject);
		}
	}
}
