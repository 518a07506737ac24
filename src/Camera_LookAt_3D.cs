using UnityEngine;

public class Camera_LookAt_3D : MonoBehaviour {

	public Transform center;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Aims at center every frame, so the view follows it when it moves.
		transform.LookAt (center);
	}
}
