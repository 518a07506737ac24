using UnityEngine;

public class Gravity_Change_3D_CS : MonoBehaviour {
	
	private bool gravity_inv;
	private float gravity = 9f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Once armed, one frame runs with gravity off and an upward push; the next turns gravity back on.
		if (gravity_inv)
		{
			rigidbody.useGravity = false;
			UpdateGravity();
			gravity_inv = false;
		}
		else if (!rigidbody.useGravity)
		{
			rigidbody.useGravity = true;
		}
	}
	
	private void UpdateGravity()
	{
		// Force mode divides by mass, so mass*9 gives an upward acceleration of 9 for that step.
		rigidbody.AddForce(new Vector3(0f, gravity * rigidbody.mass, 0f));
	}
	
	public void InvertGravity()
	{
		gravity_inv  = true;
		rigidbody.useGravity = false;
	}

	public void NormalGravity()
	{	
	}
}
