/*
 * Rocket turret with the same health, damage and wreck flow as the plain turret. Every fire_time
 * seconds it spawns rocketActive at rocketStart's current pose. On breaking it also destroys
 * rocketInactive, then breaks child parts and checks whether any turret is left under "Turrets".
 */
using UnityEngine;

public class Turret_RocketLaunch_3D_CS : MonoBehaviour {

	private bool broken;
	private float fire_time = 2.0f;
	public Transform rocketActive;
	public Transform rocketInactive;
	public Transform rocketStart;
	private Vector3 rocket_pos;
	private Quaternion rocket_rot;
	public Transform explosion;
	private float health = 100.0f;
	private float timer;
	private float time_to_destroy = 2.0f;
	
	// Use this for initialization
	void Start () {
		// These values are overwritten again on every shot.
		rocket_pos = rocketStart.position;
		rocket_rot = rocketStart.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	
		if (broken) {
			time_to_destroy -= Time.deltaTime;
			if (time_to_destroy <= 0) {
				// The parent is destroyed after the 2-second delay, so the wreck stays visible
				// until then.
				Destroy (transform.parent.gameObject);
			}
		} else {
			timer += Time.deltaTime;
			if (timer >= fire_time) {
				Fire_1();
				timer = 0;
			}
		}
	}
	
	public void ApplyExplosion(float power) {
		// For example, power 7 becomes 105, enough to break a full-health turret with one blast.
		power *= 15;
		if (health > 0) {
			health -= power;
			if (health <= 0) {
				Broke();
				health = 0;
			}
		}
	}
	
	public void ApplyDamage(float damage) {
		if (health > 0) {
			health -= damage;
			if (health <= 0) {
				Broke();
				health = 0;
			}
		}
	}
	
	public void Fire_1() {
		// The pose is reread on each shot, so a moving launcher fires from where it is now.
		rocket_pos = rocketStart.position;
		rocket_rot = rocketStart.rotation;
		Transform rt = Instantiate( rocketActive, rocket_pos, rocket_rot) as Transform;
	}
	
	private void Broke() {
		broken = true;
		Instantiate (explosion, transform.position, transform.rotation);
		Destroy (collider);
		Destroy ( rocketInactive.gameObject );
		Turret_Sub_3D_CS[] scripts = gameObject.GetComponentsInChildren<Turret_Sub_3D_CS>();
		foreach (Turret_Sub_3D_CS script in scripts) { 
			script.Broke();
		}
		Gears_3D_CS[] gears = gameObject.GetComponentsInChildren<Gears_3D_CS>();
		foreach (Gears_3D_CS gear in gears) { 
			gear.Stop();
		}
		Chimney_3D_CS[] chimneys  = gameObject.GetComponentsInChildren<Chimney_3D_CS>();
		foreach (Chimney_3D_CS chimney in chimneys) { 
			chimney.Broke();
		}
		GameObject turretsContainer = GameObject.Find ("Turrets");
		// The wreck leaves "Turrets" before the count, so 0 means it was the last turret.
		transform.parent.parent = null;
		int number = turretsContainer.transform.childCount;
		if (number <= 0) {
			GameObject go = GameObject.Find ("Player");
			Player_3D_3_CS scriptPlayer = go.GetComponent<Player_3D_3_CS> ();
			scriptPlayer.AllTurretsChallengeOk ();
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.CompareTag( gameObject.tag )) {
			Physics.IgnoreCollision(collider, collision.collider);
		}
	}
}
