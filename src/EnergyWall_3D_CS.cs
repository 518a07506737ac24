/*
 * A damaging trigger that sends damage to the player each physics step inside it and raises the
 * audio pitch while doing so.
 */
using UnityEngine;

public class EnergyWall_3D_CS : MonoBehaviour {

	private bool damage_active = false;
	private Vector3 rot = new Vector3(0, 200, 0);
	public float damage = 0.1f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			other.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			damage_active = true;
			audio.pitch = 1.3f;
		}
	}
	
	void OnTriggerExit(Collider other)
	{
		// Any collider leaving resets the pitch, not only the player.
		damage_active = false;
		audio.pitch = 1.0f;
	}
}
