/*
 * Turret part whose collider is off until Broke turns it on and makes the rigidbody non-kinematic
 * so physics moves it; repeat calls do nothing.
 */
using UnityEngine;

public class Turret_Sub_3D_CS : MonoBehaviour {
	
	
	private bool broke;
	
	// Use this for initialization
	void Start () {
		transform.collider.enabled = false;
	}
	
	public void Broke() {
		if (!broke) {
			broke = true;
			collider.enabled = true;
			rigidbody.isKinematic = false;
		}
	}
}
