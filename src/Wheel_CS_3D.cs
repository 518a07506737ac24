using UnityEngine;

/// <summary>
/// Reparents the wheel mesh under this object at start so it follows this transform.
/// </summary>
public class Wheel_CS_3D : MonoBehaviour {
	
	public Transform wheel_mesh;
	
	// Use this for initialization
	void Start () {
		wheel_mesh.parent = transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
