/*
 * Gravity bullet: it gets a weak push at start and its ring child is hidden. On its first hit with
 * anything not tagged Player, it stops being a physics body, sticks to what it hit, and shows the
 * ring. From then on, each frame it sends InvertGravity to every rigidbody within radius 1 except
 * those tagged Player_Bullet, and it destroys itself after 5 seconds.
 */
using UnityEngine;

public class Bullet_2_3D_CS : MonoBehaviour {

    Transform gravityRing;
    bool collided = false;
    float radius = 1f;
    float timer = 5.0f;

    // Use this for initialization
    void Start () {
        gameObject.rigidbody.AddRelativeForce(2, 0, 0);

        // FindChild returns null when the child is missing, so every use of gravityRing is
        // guarded.
        gravityRing = gameObject.transform.FindChild("Gravity_Ring_2");
        if(gravityRing)
            gravityRing.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update () {
        if(collided) {
            UpdateCollided();

            // The countdown only starts after the hit. Example: at 60 frames per second, the 5
            // seconds last about 300 frames.
            timer -= Time.deltaTime;
            if(timer <= 0) {
                Destroy(gameObject);
            }
        }
    }

    void UpdateCollided() {
        Vector3 transPos = gameObject.transform.position;
        Collider[] hitColliders = Physics.OverlapSphere(transPos, radius);


        for(int i = 0;i < hitColliders.Length;i++) {
            if(hitColliders[i] && 
               hitColliders[i].rigidbody &&
               hitColliders[i].tag != "Player_Bullet") {
                // This is sent every frame, so a body that stays inside the sphere receives
                // InvertGravity repeatedly, not once.
                hitColliders[i].gameObject.SendMessage("InvertGravity", SendMessageOptions.DontRequireReceiver);
            }
        }


    }

    void OnCollisionEnter(Collision collision) {
        // Ignore the collision - collision between bullet and player
        if(collision.gameObject.CompareTag("Player")) {
            Physics.IgnoreCollision(collider, collision.collider);
            return;
        }

        ContactPoint contact = collision.contacts[0];
 
        // Removing the rigidbody stops the bullet's motion. Parenting it to the hit object then
        // makes it ride along with that object.
        collided = true;
        Destroy(transform.rigidbody);
        transform.collider.isTrigger = true; // just in case
        gameObject.transform.parent = collision.gameObject.transform;

        if(gravityRing) 
            gravityRing.gameObject.SetActive(true);

    }
}
