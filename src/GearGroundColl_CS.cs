/*
 * Reports whether this trigger overlaps a Map-tagged collider, ignoring the player and its
 * bullets.
 */
using UnityEngine;

public class GearGroundColl_CS : MonoBehaviour {

	private bool coll = false;

	// Use this for initialization
	void Start () {
	
	}
	
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Player_Bullet"))
		{

		}
		else if (other.gameObject.CompareTag("Map"))
		{
			coll = true;
		}
		
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Player_Bullet"))
		{

		}
		else
		{
			// Any other collider leaving clears the flag, even if a Map collider still overlaps;
			// the next stay event sets it again.
			coll = false;
		}
	}
	
	public bool Coll()
	{
		return coll;
	}
}
