/*
 * Runs a turret that fires bullet_1 from its Base/Cannon_Start child every 2 seconds until its
 * health runs out. ApplyExplosion multiplies power by 15, while ApplyDamage subtracts damage as
 * given. Both flash the remaining health through ScoreFlash and call Broke once health falls to
 * zero or below. Broke spawns an explosion, removes the collider and signals child Turret_Sub_CS,
 * Gears_CS and Chimney_CS parts. Update then stops firing and destroys the turret 2 seconds later.
 */
using UnityEngine;

public class Turret_CS : MonoBehaviour {
	
	public Transform explosion;
	public Rigidbody bullet_1;
	private Transform cannon_start;
	private float timer;
	private float time_to_destroy = 2f;
	private float fire_time = 2f;
	private bool broken = false;
	private float health = 100f;
	
	// Use this for initialization
	void Start () {
		// Start needs a Base child holding Cannon_Start; Fire_1 spawns bullets at that transform.
		Transform baseTransform = transform.FindChild("Base");
		cannon_start = baseTransform.FindChild("Cannon_Start");
	}
	
	// Update is called once per frame
	void Update () {
		if (broken) {
			time_to_destroy -= Time.deltaTime;
			if (time_to_destroy <= 0f) {
				Destroy(gameObject);
			}
		} else {
			timer += Time.deltaTime;
			if (timer >= fire_time) {
				Fire_1();
				timer = 0f;
			}
		}
	}
	
	public void ApplyExplosion(float power) {
		// For example, power 3 becomes 45, so 100 health drops to 55 and shows 55%.
		power = power * 15;
		if (health > 0f) {
			health = health-power;
			if (health <= 0f) {
				Broke();
				// Clamping to 0 after Broke makes the flash show 0%, and the health > 0 check then
				// blocks any further hits and repeated Broke calls.
				health = 0f;
			}
			
			ScoreFlashFollow3D sf = this.GetComponent<ScoreFlashFollow3D>();
			ScoreFlash.Instance.PushWorld(sf, ""+health+"%");
		}
	}
	
	public void ApplyDamage(float damage) {
		if (health > 0f) {
			health = health - damage;
			if (health <= 0f) {
				Broke();
				health = 0f;
			}
			
			ScoreFlashFollow3D sf = this.GetComponent<ScoreFlashFollow3D>();
			ScoreFlash.Instance.PushWorld(sf, ""+health+"%");
		}
	}
	
	public void Fire_1() {
		Rigidbody bullet_clone;
		bullet_clone = (Rigidbody)Instantiate(bullet_1, cannon_start.position, cannon_start.rotation);
		if (bullet_clone) {
			bullet_clone.SendMessage("SetPower", 10f, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private void Broke() {
		broken = true;
		Instantiate(explosion, transform.position, transform.rotation);
		
		Destroy(collider);
		Turret_Sub_CS[] subs = gameObject.GetComponentsInChildren<Turret_Sub_CS>();
		foreach (Turret_Sub_CS s in subs) {
			s.Broke();
		}
		Gears_CS[] gears = gameObject.GetComponentsInChildren<Gears_CS>();
		foreach (Gears_CS g in gears) {
			g.Stop();
		}
		Chimney_CS[] chims = gameObject.GetComponentsInChildren<Chimney_CS>();
		foreach (Chimney_CS c in chims) {
			c.Broke();
		}
		
		
	}
	
	void OnCollisionEnter(Collision collision) {
		// Physics between this collider and any object with the same tag is switched off for that
		// pair after the first contact.
		if (collision.collider.CompareTag(gameObject.tag)) {
			Physics.IgnoreCollision(collider, collision.collider);
		}
	}
}
