using UnityEngine;

public class Runner_Stuff_Reducer : MonoBehaviour {

	
	float duration = 5f;
	
	// Use this for initialization
	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.name == "Player")
		{
			// No error if Player has no Reducer; the pickup is destroyed either way.
			other.gameObject.SendMessage("Reducer", duration, SendMessageOptions.DontRequireReceiver);
			Destroy(gameObject);
		}
	}
	
}
