/*
 * Turret that fires a bullet every fire_time seconds until its health runs out. ApplyExplosion,
 * scaled by 15, and ApplyDamage both lower health. Crossing 0 calls Broke once, which spawns an
 * explosion, removes the collider, breaks or stops child parts, takes the turret's parent out of
 * "Turrets" and, if none are left, tells the player. The wreck's parent is destroyed
 * time_to_destroy seconds later.
 */
using UnityEngine;

public class Turret_3D_CS : MonoBehaviour {

	private bool broken;
	private float fire_time = 2.0f;
	public Rigidbody bullet_1;
	private Transform cannon_start;
	public Transform explosion;
	public Transform shot_expl;
	/// <summary>
	/// With 100 health, ApplyExplosion(2) costs 30, so the fourth such blast breaks it.
	/// </summary>
	private float health = 100.0f;
	private float timer;
	private float time_to_destroy = 2.0f;
	
	// Use this for initialization
	void Start () {
		// Needs children named "Cannon" and "Cannon_Start"; without "Cannon" this throws, without
		// "Cannon_Start" cannon_start is null.
		Transform cannon  = transform.FindChild ("Cannon");
		cannon_start = cannon.FindChild ("Cannon_Start");
	}
	
	// Update is called once per frame
	void Update () {
	
		if (broken) {
			time_to_destroy -= Time.deltaTime;
			if (time_to_destroy <= 0) {
				Destroy (transform.parent.gameObject);
			}
		} else {
			timer += Time.deltaTime;
			if (timer >= fire_time) {
				Fire_1();
				// The timer resets to 0 rather than subtracting fire_time, so the leftover part of
				// a frame is dropped.
				timer = 0;
			}
		}
	}
	
	public void ApplyExplosion(float power) {
		power *= 15;
		// The health > 0 guard plus the clamp to 0 keep Broke from running twice.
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
		Rigidbody bullet_clone = Instantiate( bullet_1, cannon_start.position, cannon_start.rotation) as Rigidbody;
		if (bullet_clone) {
			// The bullet gets power 10; no receiver is required.
			bullet_clone.SendMessage ("SetPower", 10.0f, SendMessageOptions.DontRequireReceiver);
		}
		ShotExpl ();
	}
	
	private void ShotExpl() {
		Transform expl = Instantiate( shot_expl, cannon_start.position, cannon_start.rotation) as Transform;
		// The muzzle flash is parented to "Body" so it moves with the turret.
		expl.parent = transform.FindChild ("Body");
	}
	
	private void Broke() {
		broken = true;
		Instantiate (explosion, transform.position, transform.rotation);
		// Without its collider the wreck no longer collides with anything.
		Destroy (collider);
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
		// The wreck leaves "Turrets" before the count, so wrecks still waiting to go are not
		// counted and a count of 0 means it was the last one.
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
			// From then on, colliders sharing this tag pass through each other.
			Physics.IgnoreCollision(collider, collision.collider);
		}
	}
}
