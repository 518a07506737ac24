using UnityEngine;

public class Stuff_Obj_CS : MonoBehaviour {
	
	public AudioClip hit_sound;
	
	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Takes explosion messages without reacting.
	/// </summary>
	public void ApplyExplosion(float power) {
	}
	
	void OnCollisionEnter(Collision collision) {
		if (hit_sound) {
			// Signed components are summed here; the clip plays only when the sum is above 0.5.
			float collForce = collision.impactForceSum.x+collision.impactForceSum.y+collision.impactForceSum.z;
			if (collForce > 0.5f) {
				AudioSource.PlayClipAtPoint(hit_sound, transform.position);
			}
		}
	}
}
