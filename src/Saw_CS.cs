/*
 * Drives a saw's contact feedback. While anything touches it, sparks are shown at the contact
 * point, the audio pitch rises from 1.5 to 2.5, and ApplyDamage is sent to the other object. Each
 * enter or stay callback restarts a 0.5-second timer in Update that turns the effects off if
 * contacts stop being reported. OnCollisionExit turns them off at once.
 */
using UnityEngine;

public class Saw_CS : MonoBehaviour {
	
	public GameObject sparks;
	public float damage = 0.2f;
	
	private bool on_collision = false;
	private float on_collision_counter = 0.5f;
	
	// Use this for initialization
	void Start () {
		sparks.SetActive(false);
		transform.audio.pitch = 1.5f;
	}
	
	// Update is called once per frame
	void Update () {
		if (on_collision) {
			on_collision_counter -= Time.deltaTime;
			if (on_collision_counter <= 0f) {
				on_collision_counter = 0.5f;
				on_collision = false;
				sparks.SetActive(false);
				transform.audio.pitch = 1.5f;
			}
		}
	}
	
	private void SetOnCollision() {
		on_collision_counter = 0.5f;
		on_collision = true;
		sparks.SetActive(true);
		transform.audio.pitch = 2.5f;
	}
	
	void OnCollisionEnter(Collision collision) {
		SetOnCollision();
		foreach (ContactPoint contact in collision.contacts) {
			Debug.DrawRay(contact.point, contact.normal, Color.white);
			
			sparks.SetActive(true);
			transform.audio.pitch = 2.5f;
			
			// With several contacts, the sparks end up at the last point in the array.
			sparks.transform.position = contact.point;
		}
		
		// Enter and every stay callback each send this damage, so it adds up per physics step: 0.2
		// at 50 steps per second is 10 per second.
		collision.collider.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnCollisionStay(Collision collision) {
		SetOnCollision();
		foreach (ContactPoint contact in collision.contacts) {
			Debug.DrawRay(contact.point, contact.normal, Color.white);
			
			sparks.SetActive(true);
			transform.audio.pitch = 2.5f;
			
			sparks.transform.position = contact.point;
		}
		
		collision.collider.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
	}
	
	void OnCollisionExit(Collision collisionInfo) {
		on_collision = false;
		on_collision_counter = 0.5f;
		sparks.SetActive(false);
		transform.audio.pitch = 1.5f;
	}

}
