/*
 * Blows an object up once a hit exceeds its health, whether from ApplyExplosion's power or from a
 * collision's summed absolute impact force. Explode spawns explosionPrefab, configures it through
 * messages and destroys this object. The death flag stops a second explosion from another callback
 * in the same frame.
 */
using UnityEngine;

public class Stuff_Explosive_Obj_CS : MonoBehaviour {
	
	public Transform explosionPrefab;
	public float health = 2f;
	public float expl_power = 70f;
	public float expl_radius = 2.5f;
	private bool death = false;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	private void Explode() {
		death = true;
		// The explosion is placed at z = -2 whatever this object's depth.
		Vector3 position = new Vector3(transform.position.x, transform.position.y, -2f);
		
		Transform clone;
		clone = (Transform) Instantiate(explosionPrefab, position, Quaternion.identity);
		// Damage power is 30 percent of the physics power: 70 gives 21.
		clone.SendMessage("SetPower", expl_power*0.3f,SendMessageOptions.DontRequireReceiver);
		clone.SendMessage("SetPhysPower", expl_power, SendMessageOptions.DontRequireReceiver);
		clone.SendMessage("SetRadius", expl_radius, SendMessageOptions.DontRequireReceiver);
		clone.SendMessage("Explode", SendMessageOptions.DontRequireReceiver);
		
		Destroy(gameObject);

	}
	
	public void ApplyExplosion(float power) {
		if (power > health && !death) {
			Explode();
		}
	}

	void OnCollisionEnter(Collision collision) {
		// For example, an impact of (1, -1.5, 0) sums to 2.5, which beats a health of 2.
		float collForce = Mathf.Abs(collision.impactForceSum.x) + Mathf.Abs(collision.impactForceSum.y) + Mathf.Abs(collision.impactForceSum.z);
		if (collForce > health && !death) {
			Explode();
		}
	}
}
