using UnityEngine;

/// <summary>
/// Treasure pickup effect: plays hit_sound once where it spawns, then removes itself after 3
/// seconds.
/// </summary>
public class Coin_Get_Treasure_CS : MonoBehaviour {
	
	public AudioClip hit_sound;

	private float time_to_destroy = 3.0f;
	
	// Use this for initialization
	void Start () {
	
		if(hit_sound)	{
			
			AudioSource.PlayClipAtPoint(hit_sound, transform.position);
			
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
		time_to_destroy -= Time.deltaTime;
		if(time_to_destroy<=0)	{
			
			Destroy(transform.gameObject);
			
		}
		
	}
	
}
