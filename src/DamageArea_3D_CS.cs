/*
 * While the player stays in this trigger, sends it damage each physics step and tells this object
 * damage is active; neither needs a receiver.
 */
using UnityEngine;

public class DamageArea_3D_CS : MonoBehaviour {

	public	float damage = 0.1f;

	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			other.gameObject.SendMessage("ApplyDamage", damage, SendMessageOptions.DontRequireReceiver);
			gameObject.SendMessage("DamageActive", SendMessageOptions.DontRequireReceiver);
		}
	}
}
