using UnityEngine;

public class Chimney_CS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void Broke()	{
		
		// Stops new particles; ones already emitted finish their life.
		gameObject.particleEmitter.emit = false;
		
	}
	
}
