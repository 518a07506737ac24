using UnityEngine;

public class Map_Scroll_3D : MonoBehaviour {
	private float	velocity_x;
	private float	velocity_y;

	private float	timer;
	private float	move_time = 3.0f;
	private float	new_x;
	private float	new_y;
	private float	start_x;
	private float	start_y;

	float smoothTime = 5.0F;

	// Use this for initialization
	void Start () {
		start_x = transform.position.x;
		start_y = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if( timer <= 0 )
		{
			timer = move_time;
			// Offsets are picked between -1 and 1 on each axis, around the start.
			new_x = Random.Range(-1.0f, 1.0f);
			new_y = Random.Range(-1.0f, 1.0f);
		}
		// smoothTime of 5 s exceeds the 3 s retarget period, so the map rarely reaches a target
		// before it changes.
		float newPosition_x = Mathf.SmoothDamp(transform.position.x, start_x+new_x, ref velocity_x, smoothTime);
		float newPosition_y = Mathf.SmoothDamp(transform.position.y, start_y+new_y, ref velocity_y, smoothTime);
		float z_pos = 0f;
		// Z is forced to 0 every frame whatever the starting depth.
		transform.position = new Vector3( newPosition_x, newPosition_y, z_pos );
	}
}
