using UnityEngine;

public class Label_Zoom_CS : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes its whole GameObject on the first frame it runs.
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
