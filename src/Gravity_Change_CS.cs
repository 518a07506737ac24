/*
 * InvertGravity turns off Unity gravity, and the next Update applies one upward force of 9 times
 * mass. The Update after that turns gravity back on, so each call gives a single upward push.
 */
using UnityEngine;

public class Gravity_Change_CS : MonoBehaviour {
	
	private bool gravity_inv;
	private float gravity = 9.0f;
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(gravity_inv)	{
			
			rigidbody.useGravity = false;
			UpdateGravity();
			gravity_inv = false;
			
		}else{
			
			if(!rigidbody.useGravity)	{
				rigidbody.useGravity = true;
			}
			
		}
		
	}
	
	void UpdateGravity()	{
		
		rigidbody.AddForce(new Vector3(0.0f, gravity*rigidbody.mass, 0.0f));
		
	}
	
	public void InvertGravity()	{
		
		gravity_inv = true;
		rigidbody.useGravity = false;
		
	}
	
	public void NormalGravity()	{
		
	}
	
}
