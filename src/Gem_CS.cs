using UnityEngine;

public class Gem_CS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	/// <summary>
	/// Gem pickup: player contact sends GetGem and removes the gem, with no pickup effect.
	/// </summary>
	void OnTriggerEnter(Collider other) {
        
		if(other.gameObject.CompareTag("Player"))	{

			other.gameObject.SendMessage("GetGem", SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
			
		}
		
	}
	
}
