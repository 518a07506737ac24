using UnityEngine;

public class Gears_3D_2_CS : MonoBehaviour {

	private Transform _cacheTransform;
	private bool active = true;
	public Vector3 gearRotation;
	public Transform gear;

	// Use this for initialization
	void Start () {
		// Makes the gear a child, so it turns along with this transform.
		gear.parent = transform;
		_cacheTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {	
		if (active && _cacheTransform != null)
		{	
			// Rotate uses local axes, in degrees per second.
			_cacheTransform.Rotate(gearRotation * Time.deltaTime);
		}
	}

	public void Stop()
	{
		active = false;
	}
}
