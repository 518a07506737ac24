/*
 * Tile that reacts to hits and to the player. A collision with enough force plays hit_sound.
 * ApplyExplosion wears down damage, and at zero or below spawns explosionPrefab, passes it power
 * and radius by message, and destroys the tile. When the player enters its trigger and the tile
 * isn't explosive, it fades out at alpha_time per second and is destroyed at zero alpha.
 */
using UnityEngine;

public class Tiles_Destructible_CS : MonoBehaviour {
	
	public AudioClip hit_sound;
	/// <summary>
	/// Works as hit points: each explosion's power is subtracted from it.
	/// </summary>
	public float damage = 50.0f;
	public bool explosive = false;
	public Transform explosionPrefab;
	public float expl_power = 0.1f;
	public float expl_radius = 0.1f;
	
	private bool death;
	private bool hide;
	private Renderer rend;
	public float alpha_time = 1.0f;

	// Use this for initialization
	void Start () {
		// Only the first Renderer found is faded.
		rend = gameObject.GetComponentInChildren<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {

		if (hide) {
			// For example, alpha 1 with alpha_time 1 reaches 0 after about one second.
			float alp = rend.material.color.a - Time.deltaTime * alpha_time;
			Debug.Log("ALpha: " + alp);
			if (alp <= 0) {
				alp = 0;
				hide = false;
				Destroy (gameObject);
			}
			rend.material.color = new Color (rend.material.color.r, rend.material.color.g, rend.material.color.b, alp);
		}
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if (hit_sound) {
			// The hit sound needs a summed impact above 0.5, the absolute force parts added up.
			float sum = Mathf.Abs(collision.impactForceSum.x) + Mathf.Abs(collision.impactForceSum.y) + Mathf.Abs(collision.impactForceSum.z);
			if (sum > 0.5f) {
				AudioSource.PlayClipAtPoint (hit_sound, transform.position);
			}
		}
	}
	
	public void ApplyExplosion(float power) {
		Debug.Log("Expl: " + power);
		damage -= power;
		// death stops a second explosion when more power arrives before the destroy takes effect.
		if (damage <= 0 && !death) {
			Explode();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player") && !explosive) {
			hide = true;
		}
	}
	
	private void Explode() {
		death = true;
		// The explosion is placed at z 0 whatever the tile's depth.
		Vector3 start = new Vector3(transform.position.x, transform.position.y, 0f);
		Transform expl = Instantiate( explosionPrefab, start, Quaternion.identity) as Transform;
		// These messages need no receiver, so an explosion prefab without some of these handlers
		// still works.
		expl.SendMessage ("SetPower", expl_power, SendMessageOptions.DontRequireReceiver);
		expl.SendMessage ("SetPhysPower", expl_power, SendMessageOptions.DontRequireReceiver);
		expl.SendMessage ("SetRadius", expl_radius, SendMessageOptions.DontRequireReceiver);
		Destroy (gameObject);
	}
}
