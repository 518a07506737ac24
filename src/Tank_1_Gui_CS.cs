/*
 * Jitters the object around its start position: roughly every 0.01 seconds it moves to a random
 * offset of up to 0.002 in x and y, keeping z.
 */
using UnityEngine;

public class Tank_1_Gui_CS : MonoBehaviour {
	
	Vector3 start_pos;
	float timer = 0;
	
	float step = 0.002f;
	float timer_step = 0.01f;
	
	// Use this for initialization
	void Start () {
	
		start_pos = transform.position;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		timer += Time.deltaTime;
		
		if(timer > timer_step)
		{
			timer = 0;
			
			float rand_x = Random.Range(-step,step);
			float rand_y = Random.Range(-step,step);
						
			transform.position = new Vector3(start_pos.x + rand_x, start_pos.y + rand_y, start_pos.z);
			
		}
		
	}
}
