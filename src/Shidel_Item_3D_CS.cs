/*
 * A shield pickup. Its "Shield" child turns at 50 degrees per second, and a light flickers every
 * 0.05 s to a random intensity between 60% and 100% of its starting value. On a Player-tagged
 * trigger, got is set; the next Update sends AddShield to "Player", spawns the pickup effect and
 * destroys the pickup.
 */
using UnityEngine;

public class Shidel_Item_3D_CS : MonoBehaviour {
	Transform _cacheTransform;
	
	Vector3 gearRotation;
	
	public Transform shieldGetPrefab;
	
	public Light a_light;
	
	float light_val;
	
	float light_timestep = 0.05f;
	
	float light_timer = 0.0f;
	
	Transform shield;
	
	bool got = false;
	
	// Use this for initialization
	void Start () 
	{
		gearRotation = new Vector3(0,50,0);
		
		light_val = a_light.intensity;
		
		shield = transform.FindChild("Shield");
		
		_cacheTransform = shield;
	}
	
	// Update is called once per frame
	void Update () 
	{
		_cacheTransform.localEulerAngles = _cacheTransform.localEulerAngles + gearRotation * Time.deltaTime;
		
		light_timer += Time.deltaTime;
		if (light_timer >= light_timestep)
		{
			light_timer = 0;
			// The integer Range excludes its upper bound. For example, an intensity of 8 gives
			// values from 4 to 7.
			int rand_light = Random.Range ((int)(light_val * 0.6f), (int)light_val);
			a_light.intensity = rand_light;
		}
		
		if (got)
		{
			Activate();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			got = true;
		}
	}
	
	void Activate()
	{
		GameObject go_player = GameObject.Find("Player");
		go_player.SendMessage ("AddShield", 1, SendMessageOptions.DontRequireReceiver);
		
		Transform expl = (Transform)Instantiate(shieldGetPrefab, transform.position, Quaternion.identity);
		
		expl.gameObject.SetActive(true);
		
		Destroy(gameObject);
		
	}
}
