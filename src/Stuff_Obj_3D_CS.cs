/*
 * Makes a prop that plays a hit sound on firm impacts and takes explosion damage until it bursts.
 * ApplyExplosion subtracts each power from damage and calls Explode once damage reaches zero or
 * below. Explode spawns the explosion prefab at z 0 with its own power and radius and destroys the
 * object, and the death flag keeps it from firing twice.
 */
using UnityEngine;

public class Stuff_Obj_3D_CS : MonoBehaviour {
	
	public AudioClip hit_sound;
	
	public bool explosive = false;
	public Transform explosionPrefab;
	
	private bool death = false;
	
	/// <summary>
	/// Remaining damage capacity: starting at 50, explosions of 30 and 25 leave -5, and the second
	/// one triggers Explode.
	/// </summary>
	public float damage = 50;
	public float expl_power = 0.1f;
	public float expl_radius = 0.1f;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnCollisionEnter(Collision collision) {
		if (hit_sound) {
			// The impact is the sum of the absolute force parts, as the explosive objects measure it.
			float force_sum = Mathf.Abs(collision.impactForceSum.x)+Mathf.Abs(collision.impactForceSum.y)+Mathf.Abs(collision.impactForceSum.z);
			// The sound plays only when the impact sum exceeds 0.5, so light contacts stay silent.
			if (force_sum > 0.5f) {
				AudioSource.PlayClipAtPoint(hit_sound, transform.position);
			}
		}
	}
	
	public void ApplyExplosion(float power) {
		damage -= power;
		if (damage <= 0 && !death) {
			Explode();
		}
	}
	
	private void Explode() {
		death = true;
		Vector3 pos = new Vector3(transform.position.x, transform.position.y, 0);
		Transform go = (Transform)Instantiate(explosionPrefab, pos, Quaternion.identity);
		go.SendMessage("SetPower",expl_power, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("SetPhysPower",expl_power, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("SetRadius",expl_radius, SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
}
