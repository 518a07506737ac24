using UnityEngine;

public class Death_Trigger_CS : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Fires once, on entry; the player decides what "Death" does.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			other.gameObject.SendMessage("Death", SendMessageOptions.DontRequireReceiver);
		}
	}
}
