using UnityEngine;

public class Hemisphere_Coll_CS : MonoBehaviour {

	private	bool coll;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Any non-player object inside sets the flag, and it stays set until something leaves.
	/// </summary>
	void OnTriggerStay(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			
		}
		else
		{
			coll = true;
		}
	}
	
	/// <summary>
	/// Clears on the first non-player exit, even if other objects are still inside.
	/// </summary>
	void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			
		}
		else
		{
			coll = false;
		}
	}
	
	public bool Coll()
	{
		return coll;
	}
}
