/*
 * A spinning pickup that, when GetCoin is called, credits the player and spawns a feedback effect.
 * It also updates the on-screen counter and removes itself. The counter gets the number of
 * children of the Coins object before this coin is destroyed, and a count of 1 or less also
 * completes the all-coins challenge.
 */
using UnityEngine;

public class Coin_3D_Treasure_CS : MonoBehaviour {

	private Transform _cacheTransform;
	private Vector3 gearRotation;

	public	int coin_val = 1;
	public	float rotation_speed = 50f;
	public	Transform coinGetPrefab;

	private bool got;

	// Use this for initialization
	void Start () {
		gearRotation = new Vector3(0, rotation_speed, 0);
		_cacheTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		_cacheTransform.localEulerAngles += gearRotation * Time.deltaTime;
	}

	public void GetCoin()
	{
		got = true;
		GameObject player = GameObject.Find("Player");
		Player_3D_3_CS player_script = player.GetComponent<Player_3D_3_CS>();
		player_script.AddCoin(coin_val);

		Transform feedback = (Transform)Instantiate(coinGetPrefab, transform.position, Quaternion.identity);
		feedback.gameObject.SetActive(true);

		GameObject coinCounter = GameObject.Find("CoinsCounter");
		CoinsCounter_CS coin_counter_script = coinCounter.GetComponent<CoinsCounter_CS>();

		GameObject coins = GameObject.Find("Coins");
		// Destroy takes effect only after this frame, so if this coin sits under Coins the count
		// still includes it, and 1 means no others are left.
		int children = coins.transform.childCount;
		coin_counter_script.GetCoin(children);
		if (children <= 1)
		{
			player_script.AllCoinsChallengeOk();
		}
		Destroy(gameObject);
	}
}
