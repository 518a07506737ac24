/*
 * Every half second, spawns a copy of arrow at arrow_start, gives it path_manager through its
 * hoMove component and activates it.
 */
using UnityEngine;

public class Path_CS : MonoBehaviour {

	float timer;
	float time_step = 0.5f;
	public Transform arrow;
	public Transform arrow_start;
	public PathManager path_manager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		if( timer >= time_step )
		{
			// Resetting to zero drops any overshoot past the step, so spawns are at least 0.5 s
			// apart.
			timer = 0f;
			Transform arrow_item = (Transform)Instantiate(arrow, arrow_start.position, arrow_start.rotation);
			arrow_item.position = arrow_start.position;
			hoMove hmove = arrow_item.GetComponent(typeof(hoMove)) as hoMove;
			hmove.SetPath(path_manager);
			arrow_item.gameObject.SetActive(true);
		}
	}
}
