/*
 * A physics door whose indicator lights blink every 0.3 seconds and turn green once it is broken,
 * at start when open is set or when ApplyExplosion hits it. InvertGravity arms a one-frame switch.
 * Update then turns gravity off and, only for a broken door, pushes it up by mass times 9, and on
 * a later frame turns gravity back on.
 */
using UnityEngine;

public class DoorVertical_3D_CS : MonoBehaviour {

	private bool gravity_inv;
	private float gravity = 9f;

	private bool broken = false;

	public bool open = false;
	public AudioClip hit_sound;
	public Light[] lights;

	private float timer = 0;
	private float time_int = 0.3f;
	private bool light_active = true;

	// Use this for initialization
	void Start () {
		if (open)
		{
			broken = true;
			foreach (Light i in lights)
			{
				i.color = new Color(0f, 1f, 0f, 1f);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		if (timer >= time_int)
		{
			timer = 0;
			if (light_active)
			{
				light_active = false;
				foreach (Light i in lights)
				{
					i.gameObject.SetActive(false);
				}
			}
			else
			{
				light_active = true;
				foreach (Light i in lights)
				{
					i.gameObject.SetActive(true);
				}
			}
		}

		if (gravity_inv)
		{
			rigidbody.useGravity = false;
			if (broken)
			{
				UpdateGravity();
			}
			gravity_inv = false;
		}
		else if (!rigidbody.useGravity)
		{
			rigidbody.useGravity = true;
		}
	}

	private void UpdateGravity()
	{
		rigidbody.AddForce(new Vector3(0f, gravity * rigidbody.mass, 0f));
	}

	public void InvertGravity()
	{
		gravity_inv  = true;
		rigidbody.useGravity = false;
	}

	void OnCollisionEnter(Collision collision)
	{
		if (collision.collider.CompareTag("Map"))
		{
			// After first contact with a Map-tagged collider, collisions with it are ignored, so
			// the door can pass through that map piece.
			Physics.IgnoreCollision(collider, collision.collider);
		}
		if (hit_sound)
		{
			// Sums the absolute impulse components against the 0.5 threshold.
			float value = Mathf.Abs(collision.impactForceSum.x) + Mathf.Abs(collision.impactForceSum.y) + Mathf.Abs(collision.impactForceSum.z);
			if (value > 0.5)
			{
				AudioSource.PlayClipAtPoint(hit_sound, transform.position);
			}
		}
	}

	public void ApplyExplosion(float power)
	{
		// Any explosion breaks the door; the power value is not used.
		if (!broken)
		{
			broken = true;
			foreach (Light i in lights)
			{
				i.color = new Color(0f, 1f, 0f, 1f);
			}
		}
	}

}
