/*
 * A physics-driven tank that the player controls. Start reads the selected tank's heart count and
 * per-heart life from PlayerPrefs, removes surplus heart icons, and hides the effect children. The
 * public input methods either set flags (moving, jump) or apply forces and spawn objects directly.
 * Each Update then clamps vertical speed, runs down the shield, damage and anti-gravity timers,
 * turns depleted heart life into a lost heart or Death, drives or releases the four wheel hinge
 * motors, runs the jump window, and moves the camera. The sign of gravity_force is shared state
 * that flips the drive direction, the jump direction and the camera offset.
 */
using UnityEngine;

public class Player_3D_CS : MonoBehaviour 
{
	public Rigidbody bullet_1;
	public Rigidbody bullet_2;
	
	public Transform explosionPrefab;
	public Transform shot_expl;
	
	private int energy_actual;
	/// <summary>
	/// Only the sign is read in this class: negative is normal, positive is reversed. A positive
	/// value also starts the anti-gravity timeout.
	/// </summary>
	private float gravity_force = -9.0f;
	private bool gravity_reverse;
	private float rot_force = 30.0f;
	private float rot_force_apply;
	/// <summary>
	/// CheckVelocity clamps the body's vertical velocity to the range -1..1 every frame.
	/// </summary>
	private float velocity_y_max = 1.0f;
	/// <summary>
	/// Used as the hinge motor target velocity, with its sign set by MoveForward or MoveBackward.
	/// </summary>
	private float wheel_motor_speed = 14000.0f;
	private float wheel_motor_speed_apply = 0.0f;
	private float wheel_motor_force = 0.05f;
	private float jump_force = 240.0f;
	/// <summary>
	/// After a jump window ends, new jump requests are dropped for this many seconds.
	/// </summary>
	private float jump_time = 1.0f;
	private float jump_timer = 0.0f;
	/// <summary>
	/// Apply_Jump pushes the body every frame for this many seconds.
	/// </summary>
	private float jump_duration = 0.4f;
	private float jump_dur_timer = 0.0f;
	private bool jump =  false;
	private float camera_hight = 3.5f;
	private float camera_dinstance = 13.0f;
	private float camera_rot_x = 11.0f;
	private float velocity_x = 0.0f;
	private float velocity_y = 0.0f;
	private float velocity_z = 0.0f;
	private float velocity_rot_x = 0.0f;
	private float smoothTime = 0.3f;
	private float smoothTime_y = 0.4f;
	private bool moving = false;
	
	/// <summary>
	/// Fire_1, Fire_2 and Gravity_Reverse act only while energy_actual, which starts from this
	/// value, is above 0.
	/// </summary>
	public int energy_num = 6;
	
	public float anti_grav_time = 10.0f;
	private float anti_grav_timer;
	
	private Transform cannon_start;
	private Transform gravityRing;
	private Transform tankShield;
	private bool tankShield_Active = false;
	private float tankShield_duration = 10.0f;
	private float tankShield_timer = 0.0f;	
	
	public float start_healt = 100.0f;
	private float health_timer = 0;
	private float health = 100.0f;
	private float health_self_damage_time = 20.0f;
	private float damage = 0;
	
	private int hearts_start = 3;
	private int hearts = 3;
	/// <summary>
	/// The life of one heart. A heart that reaches 0 is refilled from this value while other hearts
	/// remain.
	/// </summary>
	private float hearts_life = 100.0f;
	private float heart_actual_life = 100.0f;
	
	/// <summary>
	/// The damage accumulator is cleared once this timer runs out with no new hits, and ApplyDamage
	/// restarts it on every hit.
	/// </summary>
	private float damage_timer = 1.0f;
	private float damage_timer_start = 1.0f;
	
	private float camera_size = 4.0f;
	private GameObject audioList;
	private int player_selected = 0;
	
	public ParticleSystem[] chimneys;
	private float[] particles_start;
	private Color[] particles_start_color;
	
	void Start()
	{
		Application.targetFrameRate = 60;
		// The original particle size and colour of each chimney are cached so Stop can restore
		// them after Move enlarges and greys them.
		particles_start = new float[chimneys.Length];
		particles_start_color = new Color[chimneys.Length];
		
		for (int i = 0; i < chimneys.Length; i++)
		{
			particles_start[i] = chimneys[i].startSize;
			particles_start_color[i] = chimneys[i].startColor;
		}
		
		camera_size = 4.0f;

		// Other objects look the tank up by this name, for example the shield pickup's AddShield
		// message.
		gameObject.name = "Player";
		
		
		energy_actual = energy_num;
		rot_force_apply = rot_force;
		
		health = start_healt;

		player_selected = PlayerPrefs.GetInt("tank_selected");
		
		// Keys have the form "Player_<selected index>_hearts". A missing key reads as 0, which
		// keeps the default of 3.
		int hearts_start_new = PlayerPrefs.GetInt("Player_" + player_selected + "_hearts");
		if (hearts_start_new > 0)
		{
			hearts_start = hearts_start_new;
		}
		
		hearts = hearts_start;
		
		// Heart icons above the current count are removed, up to Heart_5. For example, with 3
		// hearts, Heart_4 and Heart_5 are destroyed.
		for (int i = (hearts + 1); i <= 5; i++)
		{
			GameObject h_go_temp = GameObject.Find("Heart_" + i);
			Destroy(h_go_temp);
		}
		
		int hearts_life_new = PlayerPrefs.GetInt("Player_" + player_selected + "_hearts_life");
		if (hearts_life_new > 0)
		{
			hearts_life = hearts_life_new;
		}
		heart_actual_life = hearts_life;
		
		
		
		Transform tank_body = transform.FindChild("Body");
		cannon_start = tank_body.FindChild("Cannon_Start");
		// The high angular drag on the body damps the spin from RotLeft and RotRight torque.
		tank_body.rigidbody.angularDrag = 50.0f;
		
		// The damage cloud, gravity ring and shield start hidden; CheckSkull, the gravity methods
		// and AddShield show them later.
		Transform damage_cloud = tank_body.FindChild("Damage_Cloud");
		if (damage_cloud)
		{
			damage_cloud.gameObject.SetActive(false);
		}
	
		
		gravityRing = tank_body.FindChild("Gravity_Ring");
		
		if(gravityRing)
		{
			gravityRing.gameObject.SetActive(false);
		}
		
		tankShield = tank_body.FindChild("TankShield");
		if (tankShield)
		{
			tankShield.gameObject.SetActive(false);
		}
		
		audioList = GameObject.Find("AudioList");
	   
	}

		 
	void Update ()
	{
		// Velocity Ctrl-------------------------
		CheckVelocity();
		// --------------------------------------
		
		// TankShield ------------------
		if (tankShield_Active)
		{
			tankShield_timer -= Time.deltaTime;
			if (tankShield_timer <= 0)
			{
				tankShield_timer = 0;
				tankShield_Active = false;
				tankShield.gameObject.SetActive(false);
			}
		}
		// -----------------------------
		
		// Damage ------------------------
		
		damage_timer -= Time.deltaTime;
		// Damage expires 1 s after the last hit, which hides the damage cloud through CheckSkull.
		if (damage_timer <= 0)
		{
			damage_timer = damage_timer_start;
			damage = 0;
		}
		
		
		// Hearts LIfe Ctrl
		if (heart_actual_life <= 0)
		{
			// The overflow past zero is discarded. For example, 3 hearts of 100 hit for 120 leaves
			// -20; the next frame refills the heart to 100, sends "Death" to Heart_3 and leaves 2
			// hearts. At one heart, Death() ends the tank.
			if (hearts > 1)
			{
				heart_actual_life = hearts_life;
				GameObject go_heart = GameObject.Find("Heart_" + hearts);
				go_heart.SendMessage("Death",SendMessageOptions.DontRequireReceiver);			
				hearts--;
			}
			else
			{
				Death();
			}
		}
		else
		{
			float life_per = 0.0f;
			
			
			
			if (heart_actual_life > 0)
			{
				// The current heart icon gets its remaining fraction, for example 40 / 100 = 0.4.
				life_per = heart_actual_life/hearts_life;
			}
			
			GameObject go_heart = GameObject.Find("Heart_" + hearts);
			go_heart.SendMessage("Life",life_per,SendMessageOptions.DontRequireReceiver);
		}
		// ------------------------------
		
		
		// Anti Gravity Timeout ---------
		if (gravity_force > 0)
		{
			// Reversed gravity lasts only anti_grav_time seconds (10 by default) before
			// GravityRestore flips it back.
			anti_grav_timer += Time.deltaTime;
			if (anti_grav_timer >= anti_grav_time)
			{
				anti_grav_timer = 0;
				GravityRestore();
			}
		}
		// ------------------------------
		
		// Move Ctrl---------------
		if (moving)
		{
			Move();
			// moving is cleared after each Move, so MoveForward or MoveBackward must be called
			// every frame to keep driving; otherwise Stop releases the motors.
			moving = false;
		}
		else
		{
			Stop();
		}
		// ------------------------
		
		// Jump Ctrl---------------
		if (jump_timer > 0)
		{
			jump_timer -= Time.deltaTime;
			jump = false;
			if (jump_timer <= 0)
			{
				jump_timer = 0;
			}
		}
		else
		{
			if (jump)
			{
				// A zero duration timer marks the start of a new jump. With the defaults, force is
				// applied for 0.4 s, then a 1.0 s cooldown begins.
				if (jump_dur_timer == 0)
				{
					jump_dur_timer = jump_duration;
				}
				jump_dur_timer -= Time.deltaTime;
				if (jump_dur_timer <= 0)
				{
					jump_dur_timer = 0;
					jump_timer = jump_time;
					jump =  false;
				}
				else
				{
					Apply_Jump();
				}
			}
		}
		// ------------------------
		
		
		
		
		CheckSkull();
		
		
		UpdateCamera();
	}
	
	private void InitializeCamera () 
	{
	}
	   
   
	void UpdateCamera ()
	{
		// The camera is looked up by name every frame, and the method returns early if either the
		// camera or Body is missing.
		GameObject go_camera = GameObject.Find ("Main Camera");
					
		if (go_camera == null)
		{
			return;
		}
		
		Transform c_player = transform.FindChild("Body");
		
		if (c_player == null)
		{
			return;
		}
		
		float c_hight = camera_hight;
		float c_rot_x = camera_rot_x;
		
		if (gravity_reverse)
		{
			// With reversed gravity the camera height offset is negated, so the camera follows
			// from below the tank.
			c_hight = -camera_hight;
			c_rot_x = -camera_rot_x;
		}
		
		// velocity_x, velocity_y and velocity_z hold SmoothDamp's state between frames, so they
		// must stay fields. The camera trails camera_dinstance behind on z and turns to face the
		// body.
		float x = Mathf.SmoothDamp (go_camera.transform.position.x, c_player.position.x, ref velocity_x, smoothTime);
		
		
		float y = Mathf.SmoothDamp (go_camera.transform.position.y, c_player.position.y + c_hight, ref velocity_y, smoothTime_y);
		float z = Mathf.SmoothDamp (go_camera.transform.position.z, c_player.position.z - camera_dinstance, ref velocity_z, smoothTime);
		
		go_camera.transform.position = new Vector3 (x, y, z);
		
		go_camera.transform.LookAt(c_player);
		
		
	}
	   
	public void Fire_1()
	{
		if (energy_actual > 0)
		{
			Rigidbody rigidBulletClone = (Rigidbody)Instantiate(bullet_1, cannon_start.position, cannon_start.rotation);
			
			Transform tank_body = transform.FindChild("Body");
			// The new bullet starts with half the body's current velocity.
			rigidBulletClone.velocity = tank_body.rigidbody.velocity * 0.5f;
			ShotExpl();
			
			ReduceEnergy(1);
		}
	}
	
	public void Fire_2()
	{
		if (energy_actual > 0)
		{
			Rigidbody rigidBulletClone = (Rigidbody)Instantiate(bullet_2, cannon_start.position, cannon_start.rotation);
			
			Transform tank_body = transform.FindChild("Body");
			rigidBulletClone.velocity = tank_body.rigidbody.velocity * 0.5f;
			
			ShotExpl();
			
			ReduceEnergy(1);
		}
	}
	
	void ShotExpl()
	{
		Transform explosion_fx = (Transform)Instantiate(shot_expl, cannon_start.position, cannon_start.rotation);
		
		// The muzzle effect is parented to Body so it moves with the tank.
		explosion_fx.parent = transform.FindChild("Body");
	
	}
	
	void ReduceEnergy(int val)
	{
	}
	
	public void AddEnergy()
	{
	}
	
	public void MoveForward ()
	{
		moving = true;
		// With normal gravity the sign is -1, so forward gives a target of 14000 and backward
		// gives -14000; reversed gravity swaps them.
		wheel_motor_speed_apply = -wheel_motor_speed * Mathf.Sign(gravity_force);
	}
	
	public void MoveBackward ()
	{
		moving = true;
		wheel_motor_speed_apply = wheel_motor_speed * Mathf.Sign(gravity_force);
		
	}
	   
	/// <summary>
	/// All four wheel hinges get the same motor. Body drag becomes 0.2 and wheel angular drag 0.7,
	/// engine pitch rises toward 2 at 3 per second, and chimney smoke doubles in size and turns
	/// grey.
	/// </summary>
	void Move ()
	{
		if (moving)
		{
			
			for (int i = 0; i < chimneys.Length; i++)
			{
				chimneys[i].startSize = particles_start[i] * 2;
				chimneys[i].startColor = new Color(0.75f, 0.75f, 0.75f, 1.0f);
			}
			
			
			JointMotor m;
			m = new JointMotor();
			m.force = wheel_motor_force;
			m.targetVelocity = wheel_motor_speed_apply;
			
			Transform tank_body = transform.FindChild("Body");
			tank_body.rigidbody.drag = 0.2f;
			
			Transform wheel_rear = tank_body.FindChild("Wheel_Rear");
			
			Transform wheel_rear_dx = wheel_rear.FindChild("Wheel_Rear_Dx");
			HingeJoint hinge_r_dx = wheel_rear_dx.GetComponent<HingeJoint>();
			// JointMotor is a struct, so the motor is set through the property and the hinge keeps
			// its own copy.
			hinge_r_dx.motor = m;
			hinge_r_dx.useMotor =  true;
			wheel_rear_dx.rigidbody.angularDrag = 0.7f;
			
			
			Transform wheel_rear_sx = wheel_rear.FindChild("Wheel_Rear_Sx");
			HingeJoint hinge_r_sx = wheel_rear_sx.GetComponent<HingeJoint>();
			hinge_r_sx.motor = m;
			hinge_r_sx.useMotor =  true;		
			wheel_rear_sx.rigidbody.angularDrag = 0.7f;
			
			Transform wheel_front = tank_body.FindChild("Wheel_Front");
			
			Transform wheel_front_dx = wheel_front.FindChild("Wheel_Front_Dx");
			HingeJoint hinge_f_dx = wheel_front_dx.GetComponent<HingeJoint>();
			hinge_f_dx.motor = m;
			hinge_f_dx.useMotor =  true;		
			wheel_front_dx.rigidbody.angularDrag = 0.7f;
			
			
			Transform wheel_front_sx = wheel_front.FindChild("Wheel_Front_Sx");
			HingeJoint hinge_f_sx = wheel_front_sx.GetComponent<HingeJoint>();
			hinge_f_sx.motor = m;
			hinge_f_sx.useMotor =  true;	
			wheel_front_sx.rigidbody.angularDrag = 0.7f;
			
			if (tank_body.audio.pitch < 2.0f)
			{
				tank_body.audio.pitch += Time.deltaTime * 3;
			}
		}
		else
		{
			Transform tank_body = transform.FindChild("Body");
			tank_body.rigidbody.drag = 0.1f;
			
			Transform wheel_rear = tank_body.FindChild("Wheel_Rear");
			
			Transform wheel_rear_dx = wheel_rear.FindChild("Wheel_Rear_Dx");
			HingeJoint hinge_r_dx = wheel_rear_dx.GetComponent<HingeJoint>();
			hinge_r_dx.useMotor =  false;
			wheel_rear_dx.rigidbody.angularDrag = 3.0f;
			
			Transform wheel_rear_sx = wheel_rear.FindChild("Wheel_Rear_Sx");
			HingeJoint hinge_r_sx = wheel_rear_sx.GetComponent<HingeJoint>();
			hinge_r_sx.useMotor =  false;	
			wheel_rear_sx.rigidbody.angularDrag = 3.0f;
			
			Transform wheel_front = tank_body.FindChild("Wheel_Front");
			
			Transform wheel_front_dx = wheel_front.FindChild("Wheel_Front_Dx");
			HingeJoint hinge_f_dx = wheel_front_dx.GetComponent<HingeJoint>();
			hinge_f_dx.useMotor =  false;	
			wheel_front_dx.rigidbody.angularDrag = 3.0f;
			
			Transform wheel_front_sx = wheel_front.FindChild("Wheel_Front_Sx");
			HingeJoint hinge_f_sx = wheel_front_sx.GetComponent<HingeJoint>();
			hinge_f_sx.useMotor =  false;	
			wheel_front_sx.rigidbody.angularDrag = 3.0f;
			
			if (tank_body.audio.pitch > 1.0f)
			{
				tank_body.audio.pitch -= Time.deltaTime * 2;
			}
			
		}

		

	}
	   
	/// <summary>
	/// The motors are released, engine pitch falls toward 1 at 2 per second, and the chimney
	/// particles are restored. The drag values last set by Move stay as they were.
	/// </summary>
	void Stop()
	{
			Transform tank_body = transform.FindChild("Body");
			
			Transform wheel_rear = tank_body.FindChild("Wheel_Rear");
			
			Transform wheel_rear_dx = wheel_rear.FindChild("Wheel_Rear_Dx");
			HingeJoint hinge_r_dx = wheel_rear_dx.GetComponent<HingeJoint>();
			hinge_r_dx.useMotor =  false;
			
			Transform wheel_rear_sx = wheel_rear.FindChild("Wheel_Rear_Sx");
			HingeJoint hinge_r_sx = wheel_rear_sx.GetComponent<HingeJoint>();
			hinge_r_sx.useMotor =  false;		
			
			Transform wheel_front = tank_body.FindChild("Wheel_Front");
			
			Transform wheel_front_dx = wheel_front.FindChild("Wheel_Front_Dx");
			HingeJoint hinge_f_dx = wheel_front_dx.GetComponent<HingeJoint>();
			hinge_f_dx.useMotor =  false;		
			
			
			Transform wheel_front_sx = wheel_front.FindChild("Wheel_Front_Sx");
			HingeJoint hinge_f_sx = wheel_front_sx.GetComponent<HingeJoint>();
			hinge_f_sx.useMotor =  false;		
			
			
			
			if (tank_body.audio.pitch > 1.0f)
			{
				tank_body.audio.pitch -= Time.deltaTime * 2;
			}
			
			for (int i = 0; i < chimneys.Length; i++)
			{
				chimneys[i].startColor = particles_start_color[i];
				chimneys[i].startSize = particles_start[i];
			}
			
	
	}
	
	void CheckVelocity()
	{
		Transform tank_body = transform.FindChild("Body");
		
		// Only y is limited. For example, a velocity of (4, 3, 0) becomes (4, 1, 0).
		if (tank_body.transform.rigidbody.velocity.y > velocity_y_max)
		{
			tank_body.rigidbody.velocity = new Vector3(tank_body.transform.rigidbody.velocity.x, velocity_y_max, tank_body.transform.rigidbody.velocity.z);			
		}
		else if (tank_body.transform.rigidbody.velocity.y < -velocity_y_max)
		{
			tank_body.transform.rigidbody.velocity = new Vector3(tank_body.transform.rigidbody.velocity.x, -velocity_y_max, tank_body.transform.rigidbody.velocity.z);			
		}
		
	}
	
	
	public void RotLeft()
	{
		rot_force_apply = rot_force;
		Apply_Rot();
	}
	
	public void RotRight()
	{
		rot_force_apply = -1 * rot_force;
		Apply_Rot();
	}
	
	void Apply_Rot()
	{
		Transform tank_body = transform.FindChild("Body");
		// Torque about the body's local z axis: +30 for RotLeft and -30 for RotRight, once per
		// call.
		tank_body.rigidbody.AddRelativeTorque(0,0, rot_force_apply);
	}
	
	public void Jump ()
	{
		jump =  true;
	}
	   
	void Apply_Jump()
	{
		Transform tank_body = transform.FindChild("Body");
		// Normal gravity gives +240 upward and reversed gravity gives -240, pushing the tank
		// toward the ceiling.
		tank_body.rigidbody.AddForce(new Vector3(0, -jump_force*Mathf.Sign(gravity_force), 0), ForceMode.Force);
	}
	
	public void Gravity_Reverse()
	{
		if (energy_actual > 0)
		{
		 	gravity_force *= -1;
			
			anti_grav_timer = 0;
			
			// This is set from the sign first, so it is still correct when there is no gravity
			// ring.
			gravity_reverse = gravity_force > 0;
			if (gravityRing)
			{
				if (gravity_force >0)
				{
					gravityRing.gameObject.SetActive(true);
					
					gravity_reverse = true;
				}
				else
				{
					gravityRing.gameObject.SetActive(false);
					
					gravity_reverse = false;
				}
			}
			
			// Each Player_SubObj_CS in the children gets GravityReverse so the parts follow the
			// flip.
			Player_SubObj_CS[] childGo = gameObject.GetComponentsInChildren<Player_SubObj_CS>();

			foreach (Player_SubObj_CS child in childGo)
			{
				child.GravityReverse();
			}
		}
		else
		{
			// With no energy, a reverse request can only bring reversed gravity back to normal.
			if (energy_actual <= 0)
			{
				if (gravity_force > 0)
				GravityRestore();
			}
		}
	}
	
	/// <summary>
	/// This flips the sign rather than setting it, so it must only run while gravity_force &gt; 0.
	/// Both callers check for that.
	/// </summary>
	void GravityRestore()
	{
		gravity_force *= -1;
		anti_grav_timer = 0;
		gravity_reverse = gravity_force > 0;
		if (gravityRing)
		{
			if (gravity_force >0)
			{
				gravityRing.gameObject.SetActive(true);
				
				gravity_reverse = true;
			}
			else
			{
				gravityRing.gameObject.SetActive(false);
				
				gravity_reverse = false;
			}
		}
		
		Player_SubObj_CS[] childGo = gameObject.GetComponentsInChildren<Player_SubObj_CS>();

		foreach (Player_SubObj_CS child in childGo)
		{
			child.GravityReverse();
		}
	}
	
	void CheckSkull()
	{
		// The damage cloud is visible while damage has accumulated within the current damage_timer
		// window.
		if (damage > 0)
		{
			Transform tank_body = transform.FindChild("Body");
			
			Transform damage_cloud = tank_body.FindChild("Damage_Cloud");
			if (damage_cloud)
			{
				damage_cloud.gameObject.SetActive(true);
			}
		}
		else
		{
			Transform tank_body = transform.FindChild("Body");
			
			Transform damage_cloud = tank_body.FindChild("Damage_Cloud");
			if (damage_cloud)
			{
				damage_cloud.gameObject.SetActive(false);
			}
		}
	}
	   
	void SetSkull()
	{
		
		Transform tank_body = transform.FindChild("Body");
			
		Transform damage_cloud = tank_body.FindChild("Damage_Cloud");
		
		if (damage_cloud)
		{
			damage_cloud.gameObject.SetActive(true);
		}
		
	}
	
	public void ApplyDamage(float rec_damage)
	{
		// Hits have no effect while the shield is active. Life is reduced only while positive, so
		// a single hit cannot push a heart below zero twice.
		if (!tankShield_Active)
		{
			
			if (heart_actual_life > 0)
			{
				heart_actual_life -= rec_damage;
			}
			
			damage_timer = damage_timer_start;
			damage += rec_damage;
			
		}
	}
	
	public void ApplyExplosion(float power)
	{
		ApplyDamage (power);
	}
	
	void SetHealth(int h_value)
	{
		
	}
	   
	public void Death()
	{
		Transform tank_body = transform.FindChild("Body");
		
		// The explosion is placed at the body's x and y, at a fixed z of -2.
		Vector3 expl_pos = new Vector3(tank_body.position.x, tank_body.position.y, -2.0f);
		Transform expl = (Transform)Instantiate(explosionPrefab, expl_pos, Quaternion.identity);
		
		expl.SendMessage("Explode", SendMessageOptions.DontRequireReceiver);
		
		GameObject go_general = GameObject.Find("General_3D");
		go_general.SendMessage("ToRestart", SendMessageOptions.DontRequireReceiver);
		
		// AudioList is detached first, because Destroy(gameObject) also destroys the object's
		// children.
		audioList.transform.parent = null;
		
		Destroy(gameObject);
	}
	
	public void GetGem()
	{
	}
	
	public void AddLife(int life_rec)
	{
		// life_rec is not read. Only the current heart refills to full; no heart is added.
		if (heart_actual_life < hearts_life)
		{
			heart_actual_life = hearts_life;
			GameObject go_heart = GameObject.Find("Heart_" + hearts);
			go_heart.SendMessage("Life", 1.0f, SendMessageOptions.DontRequireReceiver);
			
			go_heart.SendMessage("Reload",SendMessageOptions.DontRequireReceiver);
		}
	}
	
	public void AddShield(int shield_rec)
	{
		// Each pickup restarts the full 10 s shield, and Update hides the shield when the timer
		// reaches 0.
		tankShield.gameObject.SetActive(true);
		tankShield_Active = true;
		tankShield_timer = tankShield_duration;
	}
	
	public void AddCoin(int coin_rec)
	{
		
	}
	
	public void TransportTo(Vector3 new_pos)
	{
		Transform tank_body = transform.FindChild("Body");
			
		// Only Body is moved, so the camera catches up by smoothing.
		tank_body.position = new_pos;
	}
	   
	public void Exit()
	{
		audioList.transform.parent = null;
		Destroy(gameObject);
	}
}
