using UnityEngine;

public class Rotate_Bombs_CS : MonoBehaviour {
	
	private Transform _cacheTransform;
	private Vector3 planetRotation;
	
	void Start() {
		_cacheTransform = transform;
		// Each axis spins at a random rate of -150 to 150 degrees per second, e.g. x = 0.5 gives
		// 50.
		float x = Random.Range(-1.5f, 1.5f);
		float y = Random.Range(-1.5f, 1.5f);
		float z = Random.Range(-1.5f, 1.5f);
		
		float mul = 100;
		
		// Create a random rotation vector
		planetRotation = new Vector3(mul * x, mul * y, mul * z);
	}
	
	// Update is called once per frame
	void Update () {
		if (_cacheTransform != null) {
			_cacheTransform.Rotate(planetRotation * Time.deltaTime);
		}
	}
}
