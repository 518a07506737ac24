using UnityEngine;

public class Analytics_Home : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Logs a Home design event whose value is seconds since startup.
		GA.API.Design.NewEvent("Home", Time.time);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
