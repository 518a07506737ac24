using UnityEngine;

public class Gears_3D_CS : MonoBehaviour {

	private Transform _cacheTransform;
	private bool active = true;
	public Vector3 gearRotation;

	// Use this for initialization
	void Start () {
		_cacheTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {	
		// Stop is permanent; nothing starts the rotation again.
		if (active && _cacheTransform != null)
		{	
			_cacheTransform.Rotate(gearRotation * Time.deltaTime);
		}
	}
	
	public void Stop()
	{
		active = false;
	}
}
