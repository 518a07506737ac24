/*
 * This spins a coin at a random z speed. When a Player-tagged collider enters its trigger, it
 * sends AddCoin, spawns an active copy of coinGetPrefab where the coin was, and destroys itself.
 */
using UnityEngine;

public class Coin_CS : MonoBehaviour {
	
	private Transform _cacheTransform;
		
	private Vector3 gearRotation;
	
	public Transform coinGetPrefab;
	// Use this for initialization
	void Start () {
		
		// The speed is picked once per coin, between -50 and 50 degrees per second.
		gearRotation = new Vector3(0, 0, Random.Range(-50f, 50f));
		_cacheTransform = transform;
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		_cacheTransform.localEulerAngles = _cacheTransform.localEulerAngles+gearRotation*Time.deltaTime;
		
	}
	
	void OnTriggerEnter(Collider other) {
        
		if(other.gameObject.CompareTag("Player"))	{

			other.gameObject.SendMessage("AddCoin", SendMessageOptions.DontRequireReceiver);
			
			Transform coin = (Transform)Instantiate(coinGetPrefab, transform.position, Quaternion.identity);
			coin.gameObject.SetActive(true);
			
			Destroy(gameObject);
			
		}
		
	}
	
}
