/*
 * Spins a life pickup at 50 degrees per second about Y. On contact with a collider tagged Player,
 * it sends AddLife with 1 to the object named Player, spawns the pickup prefab and destroys
 * itself.
 */
using UnityEngine;

public class Life_Item_3D_CS : MonoBehaviour {
	private Transform		_cacheTransform;
	private Vector3			gearRotation;
	public Transform		lifeGetPrefab;

	// Use this for initialization
	void Start () {
		gearRotation = new Vector3(0f, 50f, 0f);
		_cacheTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		_cacheTransform.localEulerAngles += gearRotation * Time.deltaTime;
	}

	void OnTriggerEnter(Collider other)
	{
		if( other.gameObject.CompareTag("Player") )
		{
			GameObject pc = GameObject.Find("Player");
			// DontRequireReceiver stops an error from being raised if nothing on Player handles
			// AddLife.
			pc.SendMessage("AddLife", 1, SendMessageOptions.DontRequireReceiver);

			Transform life_get = (Transform)Instantiate( lifeGetPrefab, transform.position, Quaternion.identity);
			life_get.gameObject.SetActive(true);

			Destroy(gameObject);
		}
	}
}
