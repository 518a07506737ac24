/*
 * Attached to the player's parts. When gravity is on, Start adds a ConstantForce of -9 along y,
 * and each GravityReverse negates it. The remaining handlers pass their message on to the parent
 * object.
 */
using UnityEngine;

public class Player_SubObj_CS : MonoBehaviour {
	
	public bool gravity = true;
	float gravity_force = -9f;
	
	void Start () {
		if(gravity){
			// GravityReverse writes to this ConstantForce, so Start must run first.
			gameObject.AddComponent("ConstantForce");
			rigidbody.constantForce.force = new Vector3(0, gravity_force, 0);
		}
	}
	
	public void GravityReverse(){
		if(gravity){
			gravity_force *= -1f;
			rigidbody.constantForce.force = new Vector3(0, gravity_force, 0);
		}
	}
	
	public void Death () {
		transform.parent.SendMessage("Death", SendMessageOptions.DontRequireReceiver);
    }
	
	public void GetGem () {
		transform.parent.SendMessage("GetGem", SendMessageOptions.DontRequireReceiver);
    }
	
	public void ApplyDamage (float damage) {
		transform.parent.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
    }
	
	public void ApplyExplosion (float power) {
		// Only Body forwards explosions, so the parent gets each blast once even if several parts
		// receive it.
		if(transform.name == "Body"){
			transform.parent.SendMessage("ApplyExplosion", power, SendMessageOptions.DontRequireReceiver);
		}
    }
	public void TransportTo(Vector3 new_pos) {
		transform.parent.SendMessage("TransportTo", new_pos, SendMessageOptions.DontRequireReceiver);
    }
	
	public void Exit() {
		transform.parent.SendMessage("Exit", SendMessageOptions.DontRequireReceiver);
    }
	
	public void Exit(string next_scene) {
		transform.parent.SendMessage("Exit", next_scene, SendMessageOptions.DontRequireReceiver);
    }
	
	public void AddEnergy() {
		transform.parent.SendMessage("AddEnergy", SendMessageOptions.DontRequireReceiver);
    }
	
	
}
