using UnityEngine;

public class Gear_Rotate_2_CS : MonoBehaviour {
	
	public Vector3 gearRotation;
	
	private Transform _cacheTransform;
	
	// Use this for initialization
	void Start () {
		
		_cacheTransform = transform;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Adds gearRotation degrees per second to the local angles, independent of frame rate.
		_cacheTransform.localEulerAngles = _cacheTransform.localEulerAngles+gearRotation*Time.deltaTime;
		
	}
	
}
