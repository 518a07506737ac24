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
			// Absolute components are summed here; the clip plays only when the sum is above 0.5.
			float collForce = Mathf.Abs(collision.impactForceSum.x)+Mathf.Abs(collision.impactForceSum.y)+Mathf.Abs(collision.impactForceSum.z);
			if (collForce > 0.5f) {
				AudioSource.PlayClipAtPoint(hit_sound, transform.position);
			}
		}
	}
}
