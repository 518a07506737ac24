using UnityEngine;

/// <summary>
/// Spawns the next runner block when the object named "Last" leaves this trigger.
/// </summary>
public class Cube_R : MonoBehaviour {
	
	
	public Transform asset;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerExit(Collider other)
	{
		if (other.name == "Last") {
			GameObject master = GameObject.Find("Master");
			// SendMessage here requires a receiver and reports an error if "Master" lacks
			// NewBlock.
			master.SendMessage("NewBlock");
		}
	}
}
