/*
 * A short-lived explosion. In its first Update it pushes each rigidbody within radius and sends
 * ApplyExplosion with a power that falls with distance, then it destroys itself after one second.
 * The setters must run before that first Update, for example right after instantiation, to change
 * power, radius or whether it fires. A player bullet's blast skips the player, and every blast
 * skips Player_Bullet objects.
 */
using UnityEngine;

public class Explosion_1_3D_CS : MonoBehaviour {

	private float timer;
	private float time_life = 1;
	private float radius = 1;
	public float power = 5;
	private float phys_power = 5;
	private bool player_bullet = false;

	private bool explode = true;

	// Use this for initialization
	void Start () {

	}
	
	public void Explode()
	{

	}

	public void Explosion()
	{
		Vector3 explosionPos = transform.position;
		Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);
		foreach (Collider hit in colliders) {
			if (hit && hit.rigidbody && hit.tag != "Player_Bullet" ) 
			{					
				if (player_bullet)
				{
					if (hit.tag == "Player")
					{

					}
					else
					{
						Vector3 distance = hit.transform.position - transform.position;
						// Adding 1 keeps the divisor at least 1: at distance 0 the full power
						// applies, at 1 unit half of it.
						float distance_mod = distance.magnitude + 1;
						float phys_force = phys_power / distance_mod;
						hit.rigidbody.AddExplosionForce(phys_force, explosionPos, radius, 0.0f, ForceMode.VelocityChange);
						float player_force = power / distance_mod;
						hit.gameObject.SendMessage("ApplyExplosion", player_force, SendMessageOptions.DontRequireReceiver);
					}
				}
				else
				{
					Vector3 distance = hit.transform.position - transform.position;
					float distance_mod = distance.magnitude + 1;
					float phys_force = phys_power / distance_mod;
					hit.rigidbody.AddExplosionForce(phys_force, explosionPos, radius, 0.0f, ForceMode.VelocityChange);
					float player_force = power / distance_mod;
					hit.gameObject.SendMessage("ApplyExplosion", player_force, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}

	public void SetPlayerBullet(bool val)
	{
		player_bullet = val;
	}

	public void SetPower (float rec_power)
	{
		// Sets both the message power and the physical force; call SetPhysPower afterwards to make
		// them differ.
		power = rec_power;
		phys_power = rec_power;
	}

	public void SetPhysPower (float rec_power)
	{
		phys_power = rec_power;
	}

	public void SetRadius (float rec_radius)
	{
		radius = rec_radius;
	}

	public void SetExplode (bool exp)
	{
		explode = exp;
	}

	// Update is called once per frame
	void Update () {
		if (explode)
		{
			explode = false;
			Explosion();
		}


		timer += Time.deltaTime;
		if (timer >= time_life)
		{
			Destroy(gameObject);
		}
	}
}
