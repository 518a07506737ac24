using UnityEngine;

public class DoorVertical_CS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
	void OnCollisionEnter (Collision collision) {
		
		// Once a Map-tagged object touches the door, collisions between them are ignored.
		if(collision.collider.tag == "Map")	{
		
			Physics.IgnoreCollision(collider, collision.collider);
			
		}
		
	}
	
}
