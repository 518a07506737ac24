/*
 * Drives the player body: a constant force acts as gravity that can flip up or down, a horizontal
 * spring force pulls the body toward x = -3, and the inner model eases its rotation toward the
 * angle for the current gravity. A timed call shrinks the object to half scale and then lets it
 * grow back, while death or exit puts it back at x = -3.
 */
using UnityEngine;

public class Runner_Player : MonoBehaviour {
	
	float gravity = 40;
	float actual_Grav = -40;
	
	float force_x_Mult = 3;
	Transform tank;
	Transform subTank;
	
	float target_angle;
	float angle_rot_SmoothTime = 1;
	float angle_rot_vel;
	
	// Objs
	float timer_reducer_actual = 1;
	float timer_reducer_target = 1;
	float timer_reducer = 0;
	float timer_reducer_speed = 4;
	float timer_reducer_vel;
	
	Vector3 scale_target;
	
	// Master referencia
	Master_Runner master;

	// Use this for initialization
	void Start () {
	
		rigidbody.constantForce.force = new Vector3(0,-gravity,0);
		tank = transform.FindChild("Tank");
		subTank = tank.FindChild("SubTank");

		GameObject go_master = GameObject.Find("Master");
		master = go_master.transform.GetComponent<Master_Runner>();
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Adding 3 makes the force zero at x = -3, so at x = 0 the push is -3 * 3 = -9.
		float my_x = transform.position.x + 3;
		
		rigidbody.AddForce(new Vector3(-my_x * force_x_Mult,0,0));
		
		// SmoothDamp with a one-second smooth time eases subTank's z angle toward 0 or 180.
		float smth_angle = Mathf.SmoothDamp(subTank.localEulerAngles.z, target_angle , ref angle_rot_vel, angle_rot_SmoothTime);
		subTank.localRotation = Quaternion.Euler(0,0, smth_angle);
		
		// Escalonamento
		
		if(timer_reducer > 0)
		{
			timer_reducer -= Time.deltaTime;
			// While time remains the target is half scale, and when the timer runs out the target
			// is set back to full scale.
			if(timer_reducer > 0)
			{
				scale_target.x = 0.5f;
				scale_target.y = 0.5f;
				scale_target.z = 0.5f;			
			}
			else
			{
				timer_reducer = 0;
				scale_target.x = 1;
				scale_target.y = 1;
				scale_target.z = 1;
			}
			transform.localScale = Vector3.Lerp(transform.localScale, scale_target , timer_reducer_speed * Time.deltaTime);
		}
		else if(transform.localScale.x < 1)
		{
			// After the timer ends, the object keeps easing back up until its x scale reaches 1.
			transform.localScale = Vector3.Lerp(transform.localScale, scale_target , timer_reducer_speed * Time.deltaTime);
		}
	}
	
	public void GravityUp()
	{
		rigidbody.constantForce.force = new Vector3(0,gravity,0);
		actual_Grav = gravity;
		tank.localRotation = Quaternion.Euler(tank.localEulerAngles.x, 180, tank.localEulerAngles.z);
		target_angle = 180;
		
	}
	
	public void GravityDown()
	{
		rigidbody.constantForce.force = new Vector3(0,-gravity,0);
		actual_Grav = -gravity;
		tank.localRotation = Quaternion.Euler(tank.localEulerAngles.x, 0, tank.localEulerAngles.z);
		target_angle = 0;
	}

	public void ChangeGravity()
	{
		// Toggles by the sign of the current gravity, and the called method also sets actual_Grav.
		if(actual_Grav < 0)
		{
			actual_Grav = gravity;
			GravityUp();
		}
		else
		{
			actual_Grav = -gravity;
			GravityDown();
		}
	}
	public void Reducer(float duration)
	{
		timer_reducer = duration;
	}
	
	public void LaserDeath()
	{
		
		Debug.Log("Collision");
		transform.position = new Vector3(-3,0,0);
	}
	public void ObjExit()
	{
		transform.position = new Vector3(-3,0,0);	
	}
	
	
}
