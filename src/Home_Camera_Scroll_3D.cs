/*
 * Drifts the camera around its start position. Every 3 seconds it picks a new random offset and
 * smooth-damps x and y toward it while z stays fixed. The timer starts at 0, so the first offset
 * is picked on the first frame.
 */
using UnityEngine;

public class Home_Camera_Scroll_3D : MonoBehaviour {

	private float smoothTime = 5;

	private float velocity_x = 0;
	private float velocity_y = 0;
	private int step = 3;

	private float move_time = 3;
	private float timer = 0;

	private float new_x = 0;
	private float new_y = 0;

	private float start_x;
	private float start_y;
	private float start_z;

	// Use this for initialization
	void Start () {
		start_x = transform.position.x;
		start_y = transform.position.y;
		start_z = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
		if (timer <= 0)
		{
			timer = move_time;
			// The int overload of Range excludes its maximum, so offsets are whole numbers from -3
			// to 2.
			new_x = UnityEngine.Random.Range(-step, step);
			new_y = UnityEngine.Random.Range(-step, step);
		}

		float posX = Mathf.SmoothDamp(transform.position.x, start_x + new_x, ref velocity_x, smoothTime);
		float posY = Mathf.SmoothDamp(transform.position.y, start_y + new_y, ref velocity_y, smoothTime);
		float posZ = start_z;
		transform.position = new Vector3(posX, posY, posZ);
	}
}
