using UnityEngine;

public class Gears_CS : MonoBehaviour {
	
	public float speed = 20.0f;
	
	private bool gear_on = true;
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(gear_on)	{
			// Spins about z only; x and y are reset to 0 each frame. Stop freezes the current
			// angle.
			float rot = transform.localEulerAngles.z+speed*Time.deltaTime;
			transform.localEulerAngles = new Vector3(0, 0, rot);
		}
		
	}
	
	public void Stop()	{
		
		gear_on = false;
		
	}
	
}
