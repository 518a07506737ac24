using UnityEngine;

public class Gravity_Change_3D_CS : MonoBehaviour {
	
	private bool gravity_inv;
	private float gravity = 9f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Same one-frame scheme as the door, but the upward force always applies when armed.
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
		// An upward force of mass times 9 cancels most of Unity's default -9.81 gravity.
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
