/*
 * Spins a pickup about its local Y axis, and when an object tagged Player touches it, spawns a
 * pickup effect, reports to the coin counter and removes itself.
 */
using UnityEngine;

public class Banana_CS : MonoBehaviour {
	
	public Transform coinGetPrefab;
	
	private Transform _cacheTransform;
	private Vector3 gearRotation;
	public int coin_val = 1;
	public float rotation_speed = 50f;

	// Use this for initialization
	void Start () {
		
		// Update scales this by frame time, so rotation_speed is in degrees per second: with 50,
		// the pickup turns 50 degrees each second.
		gearRotation = new Vector3(0f,rotation_speed,0f);
		
		_cacheTransform = transform;
	}

	// Update is called once per frame
	void Update () {
		_cacheTransform.localEulerAngles = _cacheTransform.localEulerAngles + gearRotation * Time.deltaTime;
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("Player")) {
			Transform clone;
			clone = (Transform)Instantiate(coinGetPrefab, transform.position, Quaternion.identity);
			clone.gameObject.SetActive(true);
			
			GameObject counter = GameObject.Find("CoinsCounter");
			CoinsCounter_CS cC_CS = counter.GetComponent<CoinsCounter_CS>();
			
			// Destroy below takes effect only at the end of the frame, so if this pickup sits
			// under Coins, it is still included in this child count.
			GameObject coinsO = GameObject.Find("Coins");
			int totalCoins = coinsO.transform.childCount;
			cC_CS.GetCoin(totalCoins);
			
			Destroy(gameObject);
		}
	}
}
