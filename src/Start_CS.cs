using UnityEngine;

public class Start_CS : MonoBehaviour {

	private bool expansion_ok;
	
	private string expPath;
	private bool downloadStarted = false;

	private float counter = 1.5f;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		expansion_ok = true;
		// After 1.5 seconds of frames, Home loads once; counter is clamped at 0 so it does not
		// fire again.
		if (counter > 0) {
			counter -= Time.deltaTime;
			if (counter <= 0) {
				counter = 0;
				if (expansion_ok) {
					Application.LoadLevel("Home");
				}
			}
		}
	}	
}
