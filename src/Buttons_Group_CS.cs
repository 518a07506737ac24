using UnityEngine;

public class Buttons_Group_CS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		float ratio = (float)Screen.width/(float)Screen.height;
		
		// Scales x from a 4:3 layout; at 16:9 (ratio 1.778) x grows by 1.333.
		float new_x = transform.localPosition.x*ratio/(4f/3f);
		transform.localPosition = new Vector3(new_x, transform.localPosition.y, 0);
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
