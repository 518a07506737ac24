using UnityEngine;

public class Rotate_Planet_CS : MonoBehaviour {
	
	public Vector3 planetRotation;
	private Transform _cacheTransform;
	
	// Use this for initialization
	void Start () {
		_cacheTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (_cacheTransform != null) {
			// planetRotation is in degrees per second per axis, scaled by frame time.
			_cacheTransform.Rotate(planetRotation * Time.deltaTime);
		}
	}
}
