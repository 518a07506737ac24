/*
 * Enemy bullet: it is pushed once along its local x axis. On any collision, or on entering a
 * trigger tagged PlayerShield, it spawns an explosion, sends it power and physics power, then
 * triggers it and destroys itself. Unlike the player bullet, it has no Player check and sends no
 * SetPlayerBullet or SetRadius message.
 */
using UnityEngine;

public class Bullet_1_Enemy_3D_CS : MonoBehaviour {
    public Transform explosionPrefab;
    /// <summary>
    /// Private default of 5. Only SetPower or SetPhysPower can change these values.
    /// </summary>
    float expl_power = 5.0f;
    float phys_power = 5.0f;

	// Use this for initialization
	void Start () {
		rigidbody.AddRelativeForce(150, 0, 0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnCollisionEnter(Collision collision) {

        // get colission point
        ContactPoint contact = collision.contacts[0];
        // FromToRotation turns the prefab's up axis to the surface normal, so the explosion faces
        // away from the surface that was hit. Its z is flattened to 0.
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        Vector3 pos = new Vector3(contact.point.x, contact.point.y, 0);
        Transform myExposion = (Transform) Instantiate(explosionPrefab, pos, rot);

        myExposion.SendMessage("SetPower", expl_power, SendMessageOptions.DontRequireReceiver);
        myExposion.SendMessage("SetPhysPower", phys_power, SendMessageOptions.DontRequireReceiver);
        myExposion.SendMessage("Explode", SendMessageOptions.DontRequireReceiver);

        Destroy(this.gameObject);
    }

    /// <summary>
    /// Trigger contacts have no contact points, so the explosion is placed at the bullet's own
    /// position and rotation instead.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if(other.gameObject.CompareTag("PlayerShield")) {
            Transform myExposion = (Transform) Instantiate(
                                                    explosionPrefab, 
                                                    transform.position, 
                                                    transform.rotation
                                                    );
            myExposion.SendMessage("SetPower", expl_power, SendMessageOptions.DontRequireReceiver);
            myExposion.SendMessage("SetPhysPower", phys_power, SendMessageOptions.DontRequireReceiver);
            myExposion.SendMessage("Explode", SendMessageOptions.DontRequireReceiver);
            // Triggers tagged anything other than PlayerShield leave the bullet untouched.
            Destroy(this.gameObject);
        }
    }

    public void SetPower(float rec_power) {
        expl_power = rec_power;
    }

    public void SetPhysPower(float rec_power) {
        phys_power = rec_power;
    }


}
