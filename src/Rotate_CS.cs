/*
 * Spins the object about its local Y axis at rotation_speed degrees per second while rotate is
 * true; with random, that speed is scaled by 0.8 to 1.2 at Start. When rotate becomes false, it
 * spins back at -400 degrees per second until Y is within step of start_angle, then snaps to it.
 * Rotate() changes the flag only when rotate_lock is off.
 */
using UnityEngine;

public class Rotate_CS : MonoBehaviour {
	
	Transform _cacheTransform;
	Vector3 gearRotation;
	
	public bool rotate;
	
	public bool rotate_lock;
	
	bool restore = false;
	
	public bool random;
	
	public float rotation_speed = -25;
	
	float restore_rot_speed = -400;
	
	public float start_angle = 60;
	
	float step = 6;
	
	// Use this for initialization
	void Start () 
	{
		if (random)
		{
			rotation_speed = UnityEngine.Random.Range (0.8f, 1.2f) * rotation_speed;
		}
		
		transform.localEulerAngles = new Vector3(0, start_angle, 0);
		
		gearRotation = new Vector3(0,rotation_speed,0);
		
		_cacheTransform = transform;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (rotate)
		{
			restore = true;
			gearRotation = new Vector3(0,rotation_speed,0);
			_cacheTransform.localEulerAngles = _cacheTransform.localEulerAngles + gearRotation * Time.deltaTime;
		}
		else
		{
			if (restore)
			{
				gearRotation = new Vector3(0,restore_rot_speed,0);
				_cacheTransform.localEulerAngles = _cacheTransform.localEulerAngles + gearRotation * Time.deltaTime;
				
				// With the defaults, the snap happens when 54 < y < 66.
				if (_cacheTransform.localEulerAngles.y < (start_angle + step))
				{
					if (_cacheTransform.localEulerAngles.y > (start_angle - step))
					{
						gearRotation = new Vector3(0,rotation_speed,0);
						_cacheTransform.localEulerAngles = new Vector3(_cacheTransform.localEulerAngles.x, start_angle, _cacheTransform.localEulerAngles.z);
						restore = false;
					}
				}
			}
		
		}
	}
	
	public void Rotate(bool rec_rotate)
	{
		if (!rotate_lock)
		{
		rotate = rec_rotate;
		}
	}
}
