/*
 * Spins a key pickup about its Y axis at rotation_speed degrees per second. When a collider tagged
 * Player enters its trigger, it gives the key to the object named Player, spawns the pickup prefab
 * at its spot and destroys itself.
 */
using UnityEngine;

public class Key_CS : MonoBehaviour {
	private Transform		_cacheTransform;
	private Vector3			gearRotation;
	public Transform		keyGetPrefab;
	public float			rotation_speed = 50f;

	// Use this for initialization
	void Start () {
		gearRotation = new Vector3(0f, rotation_speed, 0f);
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
			Player_3D_3_CS p_cs = pc.GetComponent<Player_3D_3_CS>();
			p_cs.AddKey();

			Transform key_get = (Transform)Instantiate( keyGetPrefab, transform.position, Quaternion.identity);
			key_get.gameObject.SetActive(true);

			Destroy(gameObject);
		}
	}
}
