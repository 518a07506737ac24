/*
 * Drives the player vehicle. Public input methods set flags or target values, and Update applies
 * them each frame. Update also runs timers for slow health drain, damage accumulation,
 * gravity-reversal timeout and jump cooldown, then eases the camera toward the Body child. Body
 * and its two wheel hinge joints carry the physics. Child Player_SubObj_CS scripts relay death,
 * damage, gem and exit messages up to this object. Gravity direction is the sign of gravity_force,
 * which also flips jump and motor directions.
 */
using UnityEngine;

public class Player_CS : MonoBehaviour {
	
	bool gravity_reverse = false;
	float rot_force = 10f;
	
	float rot_force_apply = 0f;
	
	
	/// <summary>
	/// Only the sign is used here: negative is normal, positive is reversed.
	/// </summary>
	float gravity_force = -9f;
	
	
	
	float wheel_motor_speed = 2000f;
	float wheel_motor_force = 0.03f;
	float wheel_motor_speed_apply = 0f;
	
	/// <summary>
	/// While jump is set, force is applied for up to jump_duration (0.4 s); then a jump_time (1 s)
	/// cooldown follows.
	/// </summary>
	bool jump = false;
	float jump_force = 140f;
	float jump_timer = 0f;
	float jump_time = 1f;
	float jump_dur_timer = 0f;
	float jump_duration = 0.4f;
	
	/// <summary>
	/// SmoothDamp velocity per camera axis; it must persist between frames.
	/// </summary>
	float velocity_x = 0f;
	float velocity_y = 0f;
	float velocity_y_max = 1f;
	float velocity_z = 0f;
	
	float camera_hight = -1f;
	float camera_dinstance = 15f;
	float camera_rot_x = 10f;
	float smoothTime = 0.2f;
	
	/// <summary>
	/// Cleared right after Move in the same Update, so a move call is needed every frame to keep
	/// driving.
	/// </summary>
	bool moving = false;
	
	public Rigidbody bullet_1;
	public Rigidbody bullet_2;
	public Transform explosionPrefab;
	
	public int energy_num = 6;
	int energy_actual;
	float anti_grav_timer = 0f;
	public float anti_grav_time = 10f;
	
	Transform cannon_start;
	
	Transform gravityRing;
	
	public float start_healt = 100f;
	float health = 100f;
	
	float health_timer = 0f;
	float health_self_damage_time = 20f;
	
	/// <summary>
	/// Damage gathered in the current window. It reaches health only at 5 or more, and the window
	/// resets 1 s after the last hit.
	/// </summary>
	float damage = 0f;
	float damage_step = 1f;
	float damage_timer = 1f;
	float damage_timer_start = 1f;
	
	float camera_size = 4f;

	/// <summary>
	/// Body and Body/Cannon_Start are required; Damage_Cloud and Gravity_Ring are optional and
	/// start hidden.
	/// </summary>
	void Start () {
		Application.targetFrameRate = 60;
		camera_size = 4f;
		gameObject.name = "Player";
		energy_actual = energy_num;
		rot_force_apply = rot_force;
		
		health = start_healt;
		
		Transform body = transform.FindChild("Body");
		cannon_start = body.FindChild("Cannon_Start");
		
		body.rigidbody.angularDrag = 50f;
		
		Transform damageCloud = body.FindChild("Damage_Cloud");
		
		if(damageCloud){
			damageCloud.gameObject.SetActive(false);
		}
		
		gravityRing = body.FindChild("Gravity_Ring");
		if(gravityRing){
			gravityRing.gameObject.SetActive(false);
		}
		
		GameObject energyBar = GameObject.Find("Energy");
		if(energyBar){
			Energy_CS energyScript = energyBar.GetComponent<Energy_CS>();
			if(energyScript){
				energyScript.SetBatteries(energy_num);
			}
		}
		
	}
	
	void Update() {
		
		CheckVelocity();
		
		health_timer += Time.deltaTime;
		// Every 20 s, health drops by 1.
		if(health_timer >= health_self_damage_time){
			health_timer = 0f;
			health--;
			if(health <= 0f){
				Death();
				health = 0f;
			}
			SetHealth((int)health);
		}
		
		damage_timer -= Time.deltaTime;
		if(damage_timer <= 0f){
			damage_timer = damage_timer_start;
			damage = 0f;
		}
		
		// Reversed gravity lasts anti_grav_time (10 s by default), then GravityRestore flips it
		// back.
		if(gravity_force > 0f){
			anti_grav_timer += Time.deltaTime;
			if(anti_grav_timer >= anti_grav_time){
				anti_grav_timer = 0.0f;
				GravityRestore();
			}
		}
		
		
		if (moving) {
			Move();
			moving = false;
		}else{
			Stop();
		}
		
		// Cooldown phase: any jump request made during it is discarded.
		if (jump_timer > 0){
			jump_timer -= Time.deltaTime;
			jump = false;
			if(jump_timer <= 0){
				jump_timer = 0;
				
			}
		}else{
			if(jump){
				// A zero timer marks a new jump. At 60 fps, about 24 frames of force are applied
				// before the 1 s cooldown begins.
				if(jump_dur_timer == 0)
				{
					jump_dur_timer = jump_duration;
				}
				jump_dur_timer -= Time.deltaTime;
				if(jump_dur_timer <= 0){
					jump_dur_timer = 0;
					jump_timer = jump_time;
					jump = false;
					
				}else{
					Apply_Jump();
				}
			}
		}
		CheckSkull();
		
		UpdateCamera();
	}
	
	void InitializeCamera(){
	}
	
	/// <summary>
	/// Eases Main Camera toward a point 1 unit below and 15 units behind the body in z, with 0.2 s
	/// smoothing. It returns early if either object is missing.
	/// </summary>
	void UpdateCamera(){
		
		GameObject camera = GameObject.Find("Main Camera");
		if(camera == null){
			return;
		}
		
		Transform body = transform.FindChild("Body");
		if(body == null){
			return;
		}
		
		float smoothX = Mathf.SmoothDamp(camera.transform.position.x, body.position.x, ref velocity_x, smoothTime);
        float smoothY = Mathf.SmoothDamp(camera.transform.position.y, body.position.y + camera_hight, ref velocity_y, smoothTime);
        float smoothZ = Mathf.SmoothDamp(camera.transform.position.z, body.position.z-camera_dinstance, ref velocity_z, smoothTime);
		
		camera.transform.position = new Vector3(smoothX, smoothY, smoothZ);
		
		Camera cameraState = camera.GetComponent<Camera>();
	
	}
	
	
	/// <summary>
	/// Spawns bullet_1 at Cannon_Start with half the body's velocity and spends 1 energy; at zero
	/// energy nothing fires.
	/// </summary>
	public void Fire_1(){
		if(energy_actual > 0){
			Rigidbody bullet = Instantiate(bullet_1, cannon_start.position, cannon_start.rotation) as Rigidbody;
			Transform body = transform.FindChild("Body");
			bullet.velocity = body.rigidbody.velocity * 0.5f;
			ReduceEnergy(1);
		}
	}
	
	public void Fire_2(){
		if(energy_actual > 0){
			Rigidbody bullet = Instantiate(bullet_2, cannon_start.position, cannon_start.rotation) as Rigidbody;
			Transform body = transform.FindChild("Body");
			bullet.velocity = body.rigidbody.velocity * 0.5f;
			ReduceEnergy(1);
		}
	}
	
	/// <summary>
	/// Energy is deducted only when an Energy object with Energy_CS is found; the "-1 Energy!" text
	/// floats at the body.
	/// </summary>
	void ReduceEnergy(int val){
		GameObject energyBar = GameObject.Find("Energy");
		if(energyBar){
			Energy_CS energyScript = energyBar.GetComponent<Energy_CS>();
			if(energyScript){
				energy_actual -= val;
				energyScript.SetEnergy(energy_actual);
				Transform body = transform.FindChild("Body");
				ScoreFlashFollow3D follow_bcript = body.GetComponent<ScoreFlashFollow3D>();
				ScoreFlash.Instance.PushWorld(follow_bcript,  "-" + val + " Energy!" );
			}
		}
	}
	
	public void AddEnergy(){
		energy_actual = energy_num;
		GameObject energyBar = GameObject.Find("Energy");
		if(energyBar){
			Energy_CS energyScript = energyBar.GetComponent<Energy_CS>();
			if(energyScript){
				energyScript.SetEnergy(energy_actual);
			}
		}
	}
	
	/// <summary>
	/// Sign(-9) is -1, so forward under normal gravity targets +2000; under reversed gravity it
	/// targets -2000.
	/// </summary>
	public void MoveForward () {
		moving = true;
		wheel_motor_speed_apply = -wheel_motor_speed * Mathf.Sign(gravity_force);
    }
	
	public void MoveBackward () {
		moving = true;
		wheel_motor_speed_apply = wheel_motor_speed * Mathf.Sign(gravity_force);
    }
	
	/// <summary>
	/// Drives both wheel joints with one shared motor, lowers wheel angular drag and raises engine
	/// pitch toward 2.
	/// </summary>
	void Move () {
		
		if(moving)
		{
			JointMotor motor = new JointMotor();
			motor.force = wheel_motor_force;
			motor.targetVelocity =  wheel_motor_speed_apply;
	        
			Transform body = transform.FindChild("Body");
			
			body.rigidbody.drag = 0.2f;
			
			Transform wheel_rear = body.FindChild("Wheel_Rear");
			HingeJoint rearJoint = wheel_rear.GetComponent<HingeJoint>();
			rearJoint.motor = motor;
        	rearJoint.useMotor = true;
			wheel_rear.rigidbody.angularDrag = 0.7f;
			
			Transform wheel_front = body.FindChild("Wheel_Front");
			HingeJoint frontJoint = wheel_front.GetComponent<HingeJoint>();
			frontJoint.motor = motor;
        	frontJoint.useMotor = true;
			wheel_front.rigidbody.angularDrag = 0.7f;

			if(body.audio.pitch < 2.0f){
				body.audio.pitch += Time.deltaTime * 3;
			}

		}else{
			Transform body = transform.FindChild("Body");
			
			body.rigidbody.drag = 0.1f;
			
			Transform wheel_rear = body.FindChild("Wheel_Rear");
			HingeJoint rearJoint = wheel_rear.GetComponent<HingeJoint>();
			rearJoint.useMotor = false;
			wheel_rear.rigidbody.angularDrag = 3f;
			
			Transform wheel_front = body.FindChild("Wheel_Front");
			HingeJoint frontJoint = wheel_front.GetComponent<HingeJoint>();
			frontJoint.useMotor = false;
			wheel_front.rigidbody.angularDrag = 3f;

			
				
			if(body.audio.pitch > 1.0f){
				body.audio.pitch -= Time.deltaTime * 2;
			}
		}
		
	}
	
	/// <summary>
	/// Turns off both wheel motors and lets engine pitch fall toward 1; drag keeps the values Move
	/// set.
	/// </summary>
	void Stop () {
		Transform body = transform.FindChild("Body");
		
		Transform wheel_rear = body.FindChild("Wheel_Rear");
		HingeJoint rearJoint = wheel_rear.GetComponent<HingeJoint>();
		rearJoint.useMotor = false;
		
		Transform wheel_front = body.FindChild("Wheel_Front");
		HingeJoint frontJoint = wheel_front.GetComponent<HingeJoint>();
		frontJoint.useMotor = false;
		
		if(body.audio.pitch > 1.0f){
			body.audio.pitch -= Time.deltaTime * 2;
		}
	}
	
	void CheckVelocity () {
		Transform body = transform.FindChild("Body");
		
		if(body.transform.rigidbody.velocity.y > velocity_y_max){
			body.rigidbody.velocity = new Vector3(body.transform.rigidbody.velocity.x, velocity_y_max, body.transform.rigidbody.velocity.z);
		}else if(body.transform.rigidbody.velocity.y < -velocity_y_max){
			body.transform.rigidbody.velocity = new Vector3(body.transform.rigidbody.velocity.x, -velocity_y_max, body.transform.rigidbody.velocity.z);
		}
		
    }
	
	/// <summary>
	/// Torque is added once per call about local z: +10 for left, -10 for right.
	/// </summary>
	public void RotLeft () {
		rot_force_apply = rot_force;
		Apply_Rot() ;
		
	}
	
	public void RotRight () {
		rot_force_apply = -1.0f * rot_force;
		
		Apply_Rot() ;
		
	}
	
	void Apply_Rot () {
		Transform body = transform.FindChild("Body");
		body.rigidbody.AddRelativeTorque(0, 0, rot_force_apply);
	}
	
	public void Jump (){
		jump = true;
    }
	
	/// <summary>
	/// Always opposite to gravity: -140 × Sign(-9) = +140 upward normally.
	/// </summary>
	void Apply_Jump () {
		Transform body = transform.FindChild("Body");
		body.rigidbody.AddForce(new Vector3(0, -jump_force * Mathf.Sign(gravity_force), 0), ForceMode.Force);
    }
	
	/// <summary>
	/// With energy left, this flips gravity, restarts the timer and sends the flip to every
	/// Player_SubObj_CS child. Switching to reversed costs 1 energy, but only when Gravity_Ring
	/// exists. With no energy, a call while reversed restores normal gravity.
	/// </summary>
	public void Gravity_Reverse(){
		
		if(energy_actual > 0){
			gravity_force *= -1f;
			
			anti_grav_timer = 0.0f;
			
			if(gravityRing){
				if(gravity_force > 0.0f){
					gravityRing.gameObject.SetActive(true);
					ReduceEnergy(1);
				}else{
					gravityRing.gameObject.SetActive(false);
				}
			}
			
			Player_SubObj_CS[] subj_scripts =  gameObject.GetComponentsInChildren<Player_SubObj_CS>();
			foreach (Player_SubObj_CS obj_script in subj_scripts){
				obj_script.GravityReverse();
			}
		}else if(energy_actual <= 0 && gravity_force > 0.0f){
			GravityRestore();
		}
		
		
	}
	
	/// <summary>
	/// Same flip as Gravity_Reverse, but with no energy check or cost.
	/// </summary>
	void GravityRestore(){
		gravity_force *= -1f;
		
		anti_grav_timer = 0.0f;
		
		if(gravityRing){
			if(gravity_force > 0.0f){
				gravityRing.gameObject.SetActive(true);
			}else{
				gravityRing.gameObject.SetActive(false);
			}
		}
		
		Player_SubObj_CS[] subj_scripts =  gameObject.GetComponentsInChildren<Player_SubObj_CS>();
		foreach (Player_SubObj_CS obj_script in subj_scripts){
			obj_script.GravityReverse();
		}
	}
	
	/// <summary>
	/// Damage_Cloud shows while accumulated damage is pending.
	/// </summary>
	void CheckSkull () {
		if(damage > 0){
			SetSkull();
		}else{
			Transform body = transform.FindChild("Body");
			
			Transform skull = body.FindChild("Damage_Cloud");

			if(skull){ 
				skull.gameObject.SetActive(false);
			}
		}
    }
	
	void SetSkull () {
		Transform body = transform.FindChild("Body");
		Transform skull = body.FindChild("Damage_Cloud");
		if(skull){
			skull.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// For example, three hits of 2 accumulate to 2, 4, then 6; at 6 health drops by 6 and the new
	/// value is flashed.
	/// </summary>
	public void ApplyDamage (float rec_damage) {
		if(health > 0.0f){
			damage_timer = damage_timer_start;
			
			damage += rec_damage;
			if(damage >= 5f){
				health -= damage;
				damage = 0f;
				if(health <= 0f){
					Death();
					health = 0f;
				}
				
				
				Transform body = transform.FindChild("Body");
				ScoreFlashFollow3D follow_bcript = body.GetComponent<ScoreFlashFollow3D>();
				int int_health = (int)health;
				SetHealth(int_health);
				ScoreFlash.Instance.PushWorld(follow_bcript,  int_health + "%" );
				
			}
		}
		
    }
	
	/// <summary>
	/// Bypasses the accumulator and subtracts the truncated power; 12.7 removes 12.
	/// </summary>
	public void ApplyExplosion (float power) {
		if(health > 0){
			int int_power = (int)power;
			health -= int_power;
			if(health <= 0f){
				Death();
				health = 0f;
			}
			
			Transform body = transform.FindChild("Body");
			ScoreFlashFollow3D follow_bcript = body.GetComponent<ScoreFlashFollow3D>();
			int int_health = (int)health;
			SetHealth(int_health);
			ScoreFlash.Instance.PushWorld(follow_bcript,  int_health + "%" );
		}
    }
	
	void SetHealth(int h_value) {
    }
	
	/// <summary>
	/// Spawns the explosion at z -2, asks General to restart, and destroys the whole player.
	/// </summary>
	public void Death () { 
		Transform body = transform.FindChild("Body");
		
		Vector3 pos = new Vector3(body.position.x, body.position.y, -2f);
		Transform clone  = (Transform)Instantiate(explosionPrefab, pos, Quaternion.identity);
		clone.SendMessage("Explode", SendMessageOptions.DontRequireReceiver);
		
		GameObject general = GameObject.Find("General");
		general.SendMessage("ToRestart", SendMessageOptions.DontRequireReceiver);
		
		Destroy(gameObject);
    }
	
	public void GetGem () {
		Transform body = transform.FindChild("Body");
		ScoreFlashFollow3D follow_bcript = body.GetComponent<ScoreFlashFollow3D>();
		ScoreFlash.Instance.PushWorld(follow_bcript,  "Full Energy!" );
    }
	
	/// <summary>
	/// Moves Body, and with it the wheels under it; the root stays where it is.
	/// </summary>
	public void TransportTo(Vector3 new_pos) {
		Transform body = transform.FindChild("Body");
		body.position = new_pos;
    }
	
	public void Exit(string next_scene) {
		PlayerPrefs.SetString("loading_scene", next_scene);
		PlayerPrefs.Save();
		Application.LoadLevel("Load_Scene");
    }
	
}
