/*
 * This is a short-lived blast that destroys itself after one second. Explode must be called from
 * outside. It finds colliders with rigidbodies within radius, skipping those tagged Player_Bullet,
 * pushes each one with an impulse and sends it ApplyExplosion, with both the push and the damage
 * falling off with distance.
 */
using UnityEngine;

public class Explosion_1_CS : MonoBehaviour {
	
	private float timer = 0.0f;
    private float time_life = 1.0f;
	
	private float radius = 1f;
    private float power = 10.0f;
	
	private float phys_power = 5.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void Explode()	{
		
		Vector3 pos = transform.position;
		
		Collider[] colliders = Physics.OverlapSphere(pos, radius);
	    foreach (Collider col in colliders) {
			
			if(col && col.rigidbody)	{
				
				if(col.tag != "Player_Bullet")	{
				
					Vector3 dir = col.transform.position-transform.position;
					// Adding 1 keeps the divisor at least 1. With phys_power 5, a body 4 units
					// away gets 5/5 = 1, and one at the centre gets 5.
					float dis = dir.magnitude+1;
					float my_power = phys_power/dis;
					col.rigidbody.AddExplosionForce(my_power, pos, radius, 0.0f, ForceMode.Impulse);
					
					float my_power_damage = power/dis;
					col.gameObject.SendMessage("ApplyExplosion", my_power_damage, SendMessageOptions.DontRequireReceiver);
					
				}
				
			}
	        
	    }
		
	}
	
	/// <summary>
	/// This sets both strengths, so call SetPhysPower afterwards to give the push a different value
	/// from the damage.
	/// </summary>
	public void SetPower(float rec_power)	{
		
		power = rec_power;
		phys_power = rec_power;
		
	}
	
	public void SetPhysPower(float rec_power)	{
		
		phys_power = rec_power;
		
	}
	
	public void SetRadius(float rec_radius)	{
		
		radius = rec_radius;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		timer += Time.deltaTime;
		
		if(timer>=time_life)	{
			
			Destroy(gameObject);
			
		}
		
	}
	
}
