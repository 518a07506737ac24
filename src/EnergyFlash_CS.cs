/*
 * This is a pickup trigger. A Player-tagged collider receives AddEnergy, an active copy of
 * coinGetPrefab is spawned in the pickup's place, and the pickup destroys itself.
 */
using UnityEngine;

public class EnergyFlash_CS : MonoBehaviour {
	
	public Transform coinGetPrefab;
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	void OnTriggerEnter(Collider other) {
        
		if(other.gameObject.CompareTag("Player"))	{

			other.gameObject.SendMessage("AddEnergy", SendMessageOptions.DontRequireReceiver);
			
			Transform coin = (Transform)Instantiate(coinGetPrefab, transform.position, Quaternion.identity);
			coin.gameObject.SetActive(true);
			
			Destroy(gameObject);
			
		}
		
	}
	
}
