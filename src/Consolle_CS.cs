/*
 * This is a destructible target with 100 health. ApplyExplosion multiplies incoming power by ten,
 * subtracts it, and shows the remaining percentage in world space. When health runs out, Broke
 * removes the linked energy walls, frees the child parts to fall, stops chimneys and gears, and
 * spawns an explosion. Update then destroys the object two seconds later.
 */
using UnityEngine;

public class Consolle_CS : MonoBehaviour {
	
	private float health = 100;
	public Transform[] energy_wall;
	
	private bool broken;
	private float time_to_destroy = 2.0f;
	public Transform explosion;
	
	// Use this for initialization
	void Start () {
		
		// While the target is intact, its child colliders are triggers, so the assembled pieces do
		// not collide with each other.
		Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
		foreach(Collider c in colliders)	{
			c.isTrigger = true;
		}
		// GetComponentsInChildren also returns this object's own collider, so it is made solid
		// again after the loop.
		gameObject.collider.isTrigger = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(broken)	{
			time_to_destroy -= Time.deltaTime;
			if(time_to_destroy<=0)	{
				Destroy(gameObject);
			}
		}
		
	}
	
	void Broke()	{
		
		broken = true;
		
		if(energy_wall.Length>0)	{
			for(int i=0; i<energy_wall.Length; i++){
				// Each listed transform must have a child named Energy_Wall, and that child is
				// destroyed.
				Destroy(energy_wall[i].FindChild("Energy_Wall").gameObject);
			}
		}
		
		Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
		foreach(Collider c in colliders)	{
			c.isTrigger = false;
		}
		
		Rigidbody[] rigidbodies = gameObject.GetComponentsInChildren<Rigidbody>();
		foreach(Rigidbody r in rigidbodies)	{
			r.isKinematic = false;
		}
		
		Chimney_CS[] chimneys = gameObject.GetComponentsInChildren<Chimney_CS>();
		foreach(Chimney_CS ch in chimneys)	{
			ch.Broke();
		}
		
		Gears_CS[] gears = gameObject.GetComponentsInChildren<Gears_CS>();
		foreach(Gears_CS ge in gears)	{
			ge.Stop();
		}
		
		Instantiate(explosion, transform.position, transform.rotation);
		
		// The root collider is removed, so only the loosened child pieces stay physical.
		Destroy (collider);
		
	}
	
	public void ApplyExplosion(float power)	{
		
		// For example, a power of 2.5 becomes 25, so four such hits take 100 health to 0 and
		// trigger Broke.
		power *= 10;
		
		if(health>0)	{
			
			health -= power;
			
			if(health<=0)	{
				
				Broke();
				// Health is clamped after Broke so the label shows 0%, and later calls skip this
				// block because health is no longer above 0.
				health = 0;
				
			}
			
			ScoreFlashFollow3D _scoreFollow = GetComponent<ScoreFlashFollow3D>();
			ScoreFlash.Instance.PushWorld(_scoreFollow, health+"%");
			
		}
		
	}
	
}
