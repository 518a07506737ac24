using UnityEngine;

/// <summary>
/// Visual-only explosion that removes itself after 1.5 seconds.
/// </summary>
public class Explosion_2_CS : MonoBehaviour {
	
	private float timer = 0.0f;
    private float time_life = 1.5f;
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		timer += Time.deltaTime;
		
		if(timer>=time_life)	{
			
			Destroy(gameObject);
			
		}
		
	}
	
}
