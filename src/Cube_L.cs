using UnityEngine;

/// <summary>
/// Trigger that tells the player it has exited and tells any other object to escape.
/// </summary>
public class Cube_L : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Matches by object name, not by tag.
		if (other.name == "Player") {
			other.gameObject.SendMessage("ObjExit",SendMessageOptions.DontRequireReceiver);
		} else {
			other.gameObject.SendMessage("ObjStartEscape",SendMessageOptions.DontRequireReceiver);
		}
	}
}
