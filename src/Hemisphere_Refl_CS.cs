using UnityEngine;

public class Hemisphere_Refl_CS : MonoBehaviour {

	private	bool coll;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Same flag logic as Hemisphere_Coll_CS.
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
