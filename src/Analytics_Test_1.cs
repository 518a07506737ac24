using UnityEngine;

public class Analytics_Test_1 : MonoBehaviour {

	float counter = 0;
	
	float timeStep = 3.0f;
	
	// Use this for initialization
	void Start () {
		GA.API.Design.NewEvent("Tester 2", Time.time);
	}
	
	// Update is called once per frame
	void Update () {
	
		counter = counter + Time.deltaTime;
		
		// Repeats every 3 s; counter is reset to 0, so leftover time is dropped.
		if (counter >= timeStep)
		{
			counter = 0;
			GA.API.Design.NewEvent("Tester 2", Time.time);
			Debug.Log("Sending");
		}
	}
}
