/*
 * Spins a mega bullet pickup and grants it in two steps. The trigger only records that a collider
 * named Body touched it. The next Update then calls Activate, which sends MegaBullet with 3 to the
 * Player object, spawns the pickup prefab and an effect on the fire button, and destroys the
 * pickup.
 */
using UnityEngine;

public class MegaBullet_3D_CS : MonoBehaviour {
	private Transform		_cacheTransform;
	private Vector3			gearRotation;
	public Transform		coinGetPrefab;
	public Transform		effect;
	private bool			got;

	// Use this for initialization
	void Start () {
		gearRotation = new Vector3(0f, 50f, 0f);
		_cacheTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		_cacheTransform.localEulerAngles += gearRotation * Time.deltaTime;

		if( true == got )
		{
			Activate();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if( other.gameObject.name == "Body" )
		{
			got = true;
		}
	}

	void Activate()
	{
		GameObject pc = GameObject.Find("Player");
		if( null != pc )
		{
			pc.SendMessage("MegaBullet", 3, SendMessageOptions.DontRequireReceiver);
			
			Transform coin_get = (Transform)Instantiate( coinGetPrefab, transform.position, Quaternion.identity);
			coin_get.gameObject.SetActive(true);

			GameObject fire_button = GameObject.Find("Button_Fire_1");
			if( null != fire_button )
			{
				Transform	tran = (Transform)Instantiate(effect, fire_button.transform.position, Quaternion.identity);
				tran.parent = fire_button.transform;
				tran.localPosition = new Vector3(0f, 0f, 0f);
				tran.localScale = new Vector3(1f, 1f, 1f);
				tran.gameObject.SetActive(true);
			}
		}
		// The pickup is destroyed even when no Player object is found, and in that case the bonus
		// is lost.
		Destroy(gameObject);
	}
}
