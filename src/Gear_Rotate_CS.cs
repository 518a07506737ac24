using UnityEngine;

public class Gear_Rotate_CS : MonoBehaviour {
	
	public Vector3 gearRotation;
	
	private Transform _cacheTransform;
	
	// Use this for initialization
	void Start () {

        _cacheTransform = transform;
		
	}
	
	// Update is called once per frame
	void Update () {

        if (_cacheTransform != null)
        {
            // Rotate is scaled by frame time; the second call adds a fixed amount each frame.
            _cacheTransform.Rotate(gearRotation * Time.deltaTime);

            _cacheTransform.RotateAroundLocal(gearRotation, 0.05f);
        }
		
	}
	
}
