/*
 * Player bullet: it is pushed once along its local x axis when it starts. On its first contact
 * with anything not tagged Player, it spawns an explosion at the contact point, sends the
 * explosion its settings by message, and destroys itself.
 */
using UnityEngine;

public class Bullet_1_3D_CS : MonoBehaviour {

	public Transform explosionPrefab;
	public float expl_power = 10.0f;
	public float phys_power = 5.0f;
	public float radius = 1.0f;

    // Use this for initialization
    void Start () {
		
        // Applied once, as a force along the bullet's own x axis.
        rigidbody.AddRelativeForce(150, 0, 0);
    }
    
    // Update is called once per frame
    void Update () {

    }

    void OnCollisionEnter(Collision collision) {
        // Ignore the collision - collision between bullet and player
        if(collision.gameObject.CompareTag("Player")) {
			// Later contacts between these two colliders are ignored, and the return keeps the
			// bullet alive so it flies on.
			Physics.IgnoreCollision(collider, collision.collider);
            return;
        }

        ContactPoint contact = collision.contacts[0];
        Quaternion rot = Quaternion.FromToRotation(Vector3.up, contact.normal);
        // z is forced to 0, so the explosion always sits on the z = 0 plane whatever depth the
        // contact had.
        Vector3 pos = new Vector3(contact.point.x, contact.point.y, 0);

        Transform myExposion = (Transform) Instantiate(explosionPrefab, pos, rot);
		// SendMessage runs synchronously, so every setter runs before Explode. DontRequireReceiver
		// keeps a missing handler from raising an error.
		myExposion.SendMessage("SetPlayerBullet", true, SendMessageOptions.DontRequireReceiver);
        myExposion.SendMessage("SetPower", expl_power, SendMessageOptions.DontRequireReceiver);
        myExposion.SendMessage("SetPhysPower", phys_power, SendMessageOptions.DontRequireReceiver);
        myExposion.SendMessage("SetRadius", radius, SendMessageOptions.DontRequireReceiver);
        myExposion.SendMessage("Explode", SendMessageOptions.DontRequireReceiver);

        Destroy(this.gameObject);
    }

    /// <summary>
    /// SetPower and SetPhysPower let whoever fires the bullet override the defaults before a hit.
    /// </summary>
    public void SetPower(float rec_power) {
        expl_power = rec_power;
    }

    public void SetPhysPower(float rec_power) {
        phys_power = rec_power;
    }

}
