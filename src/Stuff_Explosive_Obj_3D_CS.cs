/*
 * Makes a breakable object that explodes once. It goes off when a hit's summed impact exceeds
 * health, when a "Player"-tagged collider touches it, when a "PlayerShield" trigger overlaps it,
 * or when ApplyExplosion gets a power above health. Explode spawns the explosion prefab at the
 * object's x and y with z 0, passes it power and radius by SendMessage, and destroys this object.
 * The death flag stops a second Explode before the destroy takes effect.
 */
using UnityEngine;

public class Stuff_Explosive_Obj_3D_CS : MonoBehaviour {

	public Transform explosionPrefab;
	
	private bool death = false;
	
	/// <summary>
	/// This is a threshold, not a pool: damage never adds up, so a single hit or explosion must
	/// exceed it on its own.
	/// </summary>
	public float health = 2f;
	public float expl_power = 10;
	public float expl_radius = 2;
	
	public bool mine = true;
	
	// Use this for initialization
	void Start () {
	}
	
	private void Explode() {
		death = true;
		Vector3 pos = new Vector3(transform.position.x, transform.position.y, 0);
		Transform go = (Transform)Instantiate(explosionPrefab, pos, Quaternion.identity);
		// SetPower and SetPhysPower both receive expl_power. DontRequireReceiver lets the prefab
		// lack any of these three methods without an error.
		go.SendMessage("SetPower",expl_power, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("SetPhysPower",expl_power, SendMessageOptions.DontRequireReceiver);
		go.SendMessage("SetRadius",expl_radius, SendMessageOptions.DontRequireReceiver);
		Destroy(gameObject);
	}
	
	public void ApplyExplosion(float power) {
		if (power > health && !death) {
			Explode();
		}
	}
	
	void OnCollisionEnter(Collision collision) {
		if (mine) {
			// Impact is |x|+|y|+|z| of impactForceSum: (1.5, -1, 0) gives 2.5, which exceeds the
			// default health of 2.
			float force_sum = Mathf.Abs(collision.impactForceSum.x)+Mathf.Abs(collision.impactForceSum.y)+Mathf.Abs(collision.impactForceSum.z);
			if (force_sum > health && !death) {
				Explode();
			} else if (collision.collider.tag == "Player" && !death) {
				Explode();
			}
		} else {
			// When mine is false, collisions with a collider named "Bullet_2_3D(Clone)" are
			// ignored completely, including Player checks.
			if (collision.collider.name == "Bullet_2_3D(Clone)") {
				return; // don't explode with your own bullets.
			}
			float force_sum = Mathf.Abs(collision.impactForceSum.x)+Mathf.Abs(collision.impactForceSum.y)+Mathf.Abs(collision.impactForceSum.z);
			if (force_sum > health && !death) {
				Explode();
			} else if (collision.collider.tag == "Player" && !death) {
				Explode();
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag ("PlayerShield") && !death) {
			Explode();
		}
	}
}
