/*
 * A gas vent that emits for duration seconds each time it is switched on, at start or whenever the
 * player enters its trigger. An explosion stronger than health breaks it for good. Both gas
 * objects are then hidden and later triggers are ignored.
 */
using UnityEngine;

public class Gas_Source_3D_CS : MonoBehaviour {
	
	private bool death;
	public float health = 2;

	public Transform gas_tr;
	public Transform pre_gas_tr;

	public bool sourceActive = true;
	public int duration = 5;
	private float timer;
	private bool destroyed;

	// Use this for initialization
	void Start () {
		if (sourceActive)
		{
			gas_tr.gameObject.SetActive(true);
		}
		else
		{
			gas_tr.gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (sourceActive && !destroyed)
		{
			timer += Time.deltaTime;
			if (timer >= duration)
			{
				gas_tr.gameObject.SetActive(false);
				timer = 0;
				sourceActive = false;
			}
		}
	}

	public void ApplyExplosion (float power)
	{
		// Strictly greater: with health 2, a power of exactly 2 leaves it intact.
		if (power > health && !death)
		{
			death = true;
			Broke();
		}
	}
	
	private void Broke ()
	{
		if (!destroyed)
		{
			destroyed = true;
			sourceActive = false;
			gas_tr.gameObject.SetActive(false);
			pre_gas_tr.gameObject.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player") && !destroyed)
		{
			sourceActive = true;
			gas_tr.gameObject.SetActive(true);
		}
	}
}
