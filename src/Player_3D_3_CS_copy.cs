/*
 * Drives a player tank built from a body with four hinge-jointed wheels, and handles its driving,
 * tilting, jumping, shooting, gravity flipping, hearts and health, a timed shield and a smoothed
 * follow camera. Public methods called from outside, such as MoveForward, Jump, RotLeft or Fire_1,
 * either act at once or only set a flag. Update then works through the frame in a fixed order:
 * clamp vertical speed, tick the shield and damage timers, settle heart loss, drive or brake the
 * wheels, advance the jump, toggle the damage cloud and move the camera. Because moving is cleared
 * after each Move, the tank keeps driving only while a move method is called every frame. Start
 * must run first, because it caches the child transforms and the chimney particle defaults that
 * the other methods use.
 */
using UnityEngine;


public class Player_3D_3_CS_copy : MonoBehaviour {

	public MeshRenderer body_mesh;
	
	/// <summary>
	/// The sign of gravity_force records the tank's orientation: negative is normal, positive after
	/// Gravity_Reverse. Only its sign is read, through the comparisons below and Mathf.Sign in
	/// Apply_Jump.
	/// </summary>
	private float gravity_force = -9;
	/// <summary>
	/// Kept equal to gravity_force &gt; 0; UpdateCamera reads it to mirror the camera's height and
	/// tilt.
	/// </summary>
	private bool gravity_reverse;
	
	private float rot_force 	  = 0.8f;
	private float rot_force_apply = 0; 
	
	private float 	wheel_motor_speed 	  = 800;
	/// <summary>
	/// Motor target velocity for all four wheels, given a sign by the move variants: +800 when the
	/// body faces yaw 180, -800 when it faces yaw 0.
	/// </summary>
	private float 	wheel_motor_speed_apply = 0;  
	private float 	wheel_motor_force		 = 0.05f;	
	private float 	wheel_angular_drag_move  = 0.7f;
	/// <summary>
	/// Angular drag on the wheels: low while driving, high (30) to brake them when stopped.
	/// </summary>
	private float 	wheel_angular_drag_stop = 30;

	private float physBody_angular_drag = 5.0f;

	private float wheel_mass = 0.3f; 
	
	private float  move_hor_force_x = 0.5f;
	
	/// <summary>
	/// Applied with ForceMode.Force on every frame of a jump's push phase.
	/// </summary>
	private float jump_force 	 = 240.0f;
	private bool  jump = false;
	private float jump_time 	 = 1.0f;
	private float jump_timer 	 = 0;
	private float jump_duration  = 0.4f;	
	private float jump_dur_timer = 0;

	/// <summary>
	/// CheckVelocity keeps the physics body's vertical speed within ±1.
	/// </summary>
	private float velocity_y_max  = 1;
	/// <summary>
	/// SmoothDamp velocity state for the camera; it must persist between frames for the easing to
	/// stay continuous.
	/// </summary>
	private float velocity_x    = 0;
	private float velocity_y    = 0;
	private float velocity_z    = 0;
	
	private float velocity_rot_x = 0;
	
	private float camera_hight   = 3.5f;
	private float camera_dinstance = 13.0f;
	private float camera_rot_x 	 = 11.0f;
	private float smoothTime     = 0.3f;
	private float smoothTime_y   = 0.4f;

	private bool moving = false;
	
	public Rigidbody 	  bullet_1;
	public Rigidbody 	  bullet_2;
	public Rigidbody 	  MegaBullet_1;
	public Transform 	  explosionPrefab;
	public Transform 	  shot_expl;
	
	public int energy_num = 6;
	/// <summary>
	/// Firing and gravity flipping are allowed only while this is above 0.
	/// </summary>
	private int energy_actual;
	
	public  float anti_grav_time = 10;
	private float anti_grav_timer = 0;

	private Transform cannon_start;
	
	private Transform gravityRing;

	private Transform tankShield;
	private bool tankShield_Active   = false;
	private float tankShield_timer   = 0;
	private float tankShield_duration= 10;
	
	public  float start_healt  = 100.0f;
	private float health       = 100.0f;
	
	private float health_timer 	 		= 0;
	private float health_self_damage_time = 20.0f;
	private float health_pre_death_timer   = 0;
	
	private int   hearts_start = 3;
	/// <summary>
	/// Each heart holds hearts_life points, and damage drains heart_actual_life. When that reaches
	/// 0, Update removes one heart and refills the points.
	/// </summary>
	private int   hearts = 3;
	private float hearts_life = 20.0f;
	private float heart_actual_life = 20.0f;
	
	/// <summary>
	/// Damage summed over recent hits. The damage cloud stays visible while this is above 0.
	/// </summary>
	private float damage = 0;
	
	private float damage_timer       = 1.0f;
	/// <summary>
	/// Each hit re-arms damage_timer, so damage clears about 1 second after the last hit.
	/// </summary>
	private float damage_timer_start = 1.0f;
	
	private GameObject audioList;
	
	private int player_selected;

	private float norm_camera_size = 4.0f;
	/// <summary>
	/// Target field of view for the camera zoom, read from the camera in Start.
	/// </summary>
	private float camera_size 	   = 4.0f;
	
	private float velocity_zoom = 0.0f;
	private float smoothTime_zoom = 0.4f;
	
	public ParticleSystem[] chimneys;
	/// <summary>
	/// Default chimney particle size and colour, saved so that Stop can restore them after Move
	/// enlarges and greys them.
	/// </summary>
	private float[] particles_start;
	private Color[] particles_start_color;
	
	private float body_angle_y;
	
	private bool forward_move;
	private bool backward_move;

	private bool rotated;

	private bool rot_r = true;
	
	private bool move_left;
	private bool move_right;
	
	private bool g_inv = false;
	
	private Transform physBody;
	private Transform body;

	private GameObject button_fire_1;
	private GameObject button_fire_2;
	private GameObject button_fire_gravity;
	
	//PowerUp
	private int megaBullets =0;

	//Controllo ruota
	public GearGroundColl_CS wheel_front_coll;
	public GearGroundColl_CS wheel_rear_coll;
	
	//timer to reload
	private float time_to_reload_fire_1 	= 1.5f;
	private float time_to_reload_fire_2 		= 1.5f;
	private float time_to_reload_gravity 		= 1.0f;
	
	private void Start () {
		
		Application.targetFrameRate = 60;
		
		// Both arrays are indexed in step with chimneys in Move and Stop, so they must be sized to
		// match.
		particles_start = new float[chimneys.Length];
		particles_start_color = new Color[chimneys.Length];
		
		for (int i=0; i<chimneys.Length; i++) {
			particles_start[i] = chimneys[i].startSize;
			particles_start_color[i] = chimneys[i].startColor;
		}

		// Body, ModBody and the wheel children are looked up by name. If one is missing, the later
		// calls on it fail.
		physBody = transform.FindChild("Body");
		body = physBody.FindChild("ModBody");
		
		GameObject camera = GameObject.Find("Main Camera");
		Camera c = camera.GetComponent<Camera>();
		// Despite its name, camera_size holds a field of view, which UpdateCamera eases toward.
		norm_camera_size = c.fieldOfView;
		camera_size = norm_camera_size;
		
		// Renames the object to "Player"; any lookup of the tank by that name depends on this.
		gameObject.name = "Player";
		
		energy_actual = energy_num;
		
		rot_force_apply = rot_force;	
		
		health = start_healt;
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so the > 0 checks keep the defaults (3
		// hearts, 20 points each). For example, tank_selected 2 reads the key "Player_2_hearts".
		player_selected = PlayerPrefs.GetInt("tank_selected");
		
			
		int _num = PlayerPrefs.GetInt("Player_"+player_selected+"_hearts");
		
		if (_num > 0) {
			hearts_start = _num;
		} 
		
		hearts = hearts_start;
		
			// Removes the heart icons above the starting count, up to Heart_5. With 3 hearts,
			// Heart_4 and Heart_5 are destroyed; with 5 or more, nothing is.
			for (int j=hearts+1; j<=5; j++) {
				GameObject p = GameObject.Find("Heart_"+j);
				Destroy(p);
			}

		
		_num = PlayerPrefs.GetInt("Player_"+player_selected+"_hearts_life");

		if (_num > 0) {
			hearts_life = _num;
		} 
		
		heart_actual_life = hearts_life;

			
		cannon_start = body.FindChild("Cannon_Start");
		
		physBody.rigidbody.angularDrag = physBody_angular_drag;

		//Damage_cloud
		Transform cloud_obj = physBody.FindChild("Damage_Cloud");
			 
		// The damage cloud starts hidden; CheckSkull shows or hides it each frame.
		if (cloud_obj) {
			cloud_obj.gameObject.SetActive(false);
		}
		
		//Gravità Nucleo
		
		gravityRing = body.FindChild("Gravity_Ring");
		if (gravityRing) {
			gravityRing.gameObject.SetActive(false);
		}
		
		tankShield = body.FindChild("TankShield");
		if (tankShield) {
			tankShield.gameObject.SetActive(false);
		}

		audioList = GameObject.Find("AudioList");
		
		body_angle_y = body.localEulerAngles.y;
		
		//Init Fire
		button_fire_1 = GameObject.Find("Button_Fire_1");
		// Each reload time is sent to its UI button if the button exists. DontRequireReceiver
		// avoids an error when the button has no SetReloadTimer handler.
		if (button_fire_1) {
			button_fire_1.SendMessage("SetReloadTimer",time_to_reload_fire_1,SendMessageOptions.DontRequireReceiver);
		}
		button_fire_2 = GameObject.Find("Button_Fire_2");
		if (button_fire_2) {
			button_fire_2.SendMessage("SetReloadTimer",time_to_reload_fire_2,SendMessageOptions.DontRequireReceiver);
		}
		button_fire_gravity = GameObject.Find("Button_Gravity");
		if (button_fire_gravity) {
			button_fire_gravity.SendMessage("SetReloadTimer",time_to_reload_gravity,SendMessageOptions.DontRequireReceiver);
		}

		//Massa Ruote Start
		Transform wheel_rear_obj = physBody.FindChild("Wheel_Rear");
		Transform wheel_rear_dx_obj = wheel_rear_obj.FindChild("Wheel_Rear_Dx");
		wheel_rear_dx_obj.rigidbody.mass = wheel_mass; 
		Transform wheel_rear_sx_obj = wheel_rear_obj.FindChild("Wheel_Rear_Sx");
		HingeJoint hin2 = wheel_rear_sx_obj.GetComponent<HingeJoint>();
		wheel_rear_sx_obj.rigidbody.mass = wheel_mass; 
		
		Transform wheel_front_obj = physBody.FindChild("Wheel_Front");
		Transform wheel_front_dx_obj = wheel_front_obj.FindChild("Wheel_Front_Dx");
		wheel_front_dx_obj.rigidbody.mass = wheel_mass; 
		Transform wheel_front_sx_obj = wheel_front_obj.FindChild("Wheel_Front_Sx");
		HingeJoint hin4 = wheel_front_sx_obj.GetComponent<HingeJoint>();
		wheel_front_sx_obj.rigidbody.mass = wheel_mass; 

	}
	
	private void Update () {

		// Clamps vertical speed before anything else runs this frame.
		CheckVelocity();

		if (tankShield_Active) {
			tankShield_timer-=Time.deltaTime;
			if (tankShield_timer <= 0) {
				tankShield_timer = 0;
				tankShield_Active = false;
				tankShield.gameObject.SetActive(false);
			}
		}
		
		// Damage that is not refreshed by a new hit within damage_timer_start seconds is cleared.
		damage_timer-=Time.deltaTime;
		if (damage_timer <= 0) {
			damage_timer = damage_timer_start;
			damage = 0;
		} 
		
		// When the current heart is drained and others remain, it is refilled and the UI heart is
		// told it died. Damage beyond 0 is not carried over. On the last heart, Death destroys the
		// tank.
		if (heart_actual_life <= 0) {
			if (hearts > 1) {
				heart_actual_life = hearts_life;
				GameObject p = GameObject.Find("Heart_"+hearts);
				p.SendMessage("Death",SendMessageOptions.DontRequireReceiver);
				hearts--;
			}
			else {
				Death ();
			}
		}
		else {
			// Sends the current heart's fill fraction to its icon, e.g. 15 / 20 = 0.75 to Heart_3.
			// A Heart_<hearts> object must exist in the scene.
			float hl=0;
			if (heart_actual_life > 0) {
				hl = heart_actual_life/hearts_life;
			}
			GameObject p = GameObject.Find("Heart_"+hearts);
			p.SendMessage("Life",hl,SendMessageOptions.DontRequireReceiver);
		}
		
	
		// moving is consumed here, so one move call drives the tank for exactly one frame.
		if (moving) {
			Move ();
			moving = false;
		}
		else {
			Stop();
		}
		
		// A jump pushes for jump_duration, then jump_time must pass before the next one.
		if (jump_timer > 0) {
			jump_timer-=Time.deltaTime;
			jump = false;
			if (jump_timer <= 0) {
				jump_timer = 0;
			}
		}
		else if (jump) {
			if (jump_dur_timer == 0) {
				jump_dur_timer = jump_duration;
			}
			jump_dur_timer-=Time.deltaTime;
			if (jump_dur_timer <= 0) {
				jump_dur_timer = 0;
				jump_timer = jump_time;
				jump = false;
			}
			else {
				Apply_Jump();
			}
		}

		CheckSkull();
		
		UpdateCamera();

	}
	
	private void InitializeCamera () {
	}
	
	private void UpdateCamera () {
		
		// The camera is looked up every frame. If it is missing, or body is gone, the camera is
		// simply left as it is.
		GameObject camera_obj = GameObject.Find("Main Camera");
		
		if (camera_obj == null) {
			return;
		}
	
		if (body == null) {
			return;
		}
		
		float cam_off_y = camera_hight;
		float cam_rot_x = camera_rot_x;
		
		// With inverted gravity, the camera sits below the tank and tilts the other way.
		if (gravity_reverse) {
			cam_off_y = -camera_hight;
			cam_rot_x = -camera_rot_x;
		}
		
		// Each axis is eased on its own, y more slowly (0.4 s vs 0.3 s). z trails camera_dinstance
		// behind the body.
		float camPosX = Mathf.SmoothDamp(camera_obj.transform.position.x, body.position.x, ref velocity_x, smoothTime);
		float camPosY = Mathf.SmoothDamp(camera_obj.transform.position.y, body.position.y+cam_off_y, ref velocity_y, smoothTime_y);
		float camPosZ = Mathf.SmoothDamp(camera_obj.transform.position.z, body.position.z-camera_dinstance, ref velocity_z, smoothTime);

		camera_obj.transform.position =  new Vector3 (camPosX, camPosY, camPosZ);

		// LookAt runs after the move so that the aim matches the new position.
		camera_obj.transform.LookAt(body);
		
		Camera cam = camera_obj.GetComponent<Camera>();
		
		// The zoom is eased toward camera_size with its own velocity state.
		float curr_zoom = Mathf.SmoothDamp(cam.fieldOfView, camera_size, ref velocity_zoom, smoothTime_zoom);
	               	
		cam.fieldOfView =  curr_zoom;
		
	}
	
	public void Fire_1 () {
		if (energy_actual > 0) {
			Rigidbody clone;

			// A stored mega bullet is used first. Either shot inherits half the tank's velocity
			// and spawns a muzzle flash.
			if (megaBullets > 0) {
				
				megaBullets--;

				clone = Instantiate(MegaBullet_1, cannon_start.position, cannon_start.rotation) as Rigidbody;
				clone.velocity = physBody.rigidbody.velocity*0.5f;
				ShotExpl();
				ReduceEnergy(1);
			}
			else {
				clone = Instantiate(bullet_1, cannon_start.position, cannon_start.rotation) as Rigidbody;
				clone.velocity = physBody.rigidbody.velocity*0.5f;
				ShotExpl();
				ReduceEnergy(1);
			}
		}
	}
	
	public void Fire_2 () {
		
		if (energy_actual > 0) {
			Rigidbody clone;
			clone = Instantiate(bullet_2, cannon_start.position, cannon_start.rotation) as Rigidbody;
			clone.velocity = physBody.rigidbody.velocity*0.5f;
			ShotExpl();
			ReduceEnergy(1);
		}
	}
	
	private void ShotExpl () {
		Transform expl_2_t;
		// The flash is parented to Body so that it moves with the tank.
		expl_2_t = Instantiate(shot_expl, cannon_start.position, cannon_start.rotation) as Transform;
		expl_2_t.parent = transform.FindChild("Body");
	}
	
	private void ReduceEnergy (int val) {
		
	}
	
	public void AddEnergy () {
		
	}
	
	/// <summary>
	/// The sign of gravity selects the Ground or the Floor variant. Inverted gravity uses the
	/// opposite facing and motor sign, so forward still pushes toward -x in both states (see the
	/// impulse in Move).
	/// </summary>
	public void MoveForward () {
		moving = true;
		
		if (gravity_force < 0) {
			MoveLeft_Ground();
		}
		else {
			MoveLeft_Floor();
		}
	}
	
	public void MoveBackward () {
		moving = true;
		if (gravity_force < 0) {
			MoveRight_Ground();
		}
		else {
			MoveRight_Floor();
		}

	}

	/// <summary>
	/// Each variant sets the body's yaw, keeps its roll (z), and sets move_left or move_right plus
	/// the motor sign. The Ground and Floor variants swap pairs.
	/// </summary>
	private void MoveLeft_Ground () {
		move_left = true;
		move_right = false;
		
		body.localEulerAngles = new Vector3(0, 180, body.localEulerAngles.z);
		wheel_motor_speed_apply = wheel_motor_speed;
	}
	
	private void MoveRight_Ground () {
		move_right = true;
		move_left = false;
		
		body.localEulerAngles = new Vector3(0, 0, body.localEulerAngles.z);
		wheel_motor_speed_apply = -wheel_motor_speed;
	}
	
	private void MoveLeft_Floor () {
		move_right = true;
		move_left = false;
		
		body.localEulerAngles = new Vector3(0, 0, body.localEulerAngles.z);
		wheel_motor_speed_apply = -wheel_motor_speed;
	}
	
	private void MoveRight_Floor () {
		move_left = true;
		move_right = false;
		
		body.localEulerAngles = new Vector3(0, 180, body.localEulerAngles.z);
		wheel_motor_speed_apply = wheel_motor_speed;
	}

	/// <summary>
	/// One JointMotor value (force 0.05, target velocity from wheel_motor_speed_apply) is assigned
	/// to all four hinges. The wheels also get low angular drag and the body linear drag 0.2.
	/// </summary>
	private void Move () {
		if (moving) {
			for (int i=0; i<chimneys.Length; i++) {
				// While driving, the chimney smoke is doubled in size and set to grey.
				chimneys[i].startSize = particles_start[i]*2;
				chimneys[i].startColor = new Color(0.75f, 0.75f, 0.75f, 1);
			}
			JointMotor motor = new JointMotor();
			
			motor.force = wheel_motor_force;
			motor.targetVelocity = wheel_motor_speed_apply;
			
			physBody.rigidbody.drag = 0.2f;
			
			Transform wheel_rear_obj = physBody.FindChild("Wheel_Rear");
			Transform wheel_rear_dx_obj = wheel_rear_obj.FindChild("Wheel_Rear_Dx");
			HingeJoint hin = wheel_rear_dx_obj.GetComponent<HingeJoint>();
			hin.motor = motor; 
			hin.useMotor = true; 
			wheel_rear_dx_obj.rigidbody.angularDrag = wheel_angular_drag_move;
			
			Transform wheel_rear_sx_obj = wheel_rear_obj.FindChild("Wheel_Rear_Sx");
			HingeJoint hin2 = wheel_rear_sx_obj.GetComponent<HingeJoint>();
			hin2.motor = motor; 
			hin2.useMotor = true; 
			wheel_rear_sx_obj.rigidbody.angularDrag = wheel_angular_drag_move;
			
			Transform wheel_front_obj = physBody.FindChild("Wheel_Front");
			Transform wheel_front_dx_obj = wheel_front_obj.FindChild("Wheel_Front_Dx");
			HingeJoint hin3 = wheel_front_dx_obj.GetComponent<HingeJoint>();
			hin3.motor = motor; 
			hin3.useMotor = true; 
			wheel_front_dx_obj.rigidbody.angularDrag = wheel_angular_drag_move;
			
			Transform wheel_front_sx_obj = wheel_front_obj.FindChild("Wheel_Front_Sx");
			HingeJoint hin4 = wheel_front_sx_obj.GetComponent<HingeJoint>();
			hin4.motor = motor; 
			hin4.useMotor = true; 	
			wheel_front_sx_obj.rigidbody.angularDrag = wheel_angular_drag_move;
			
			//Spinta orizontale
			if (wheel_front_coll.Coll() || wheel_rear_coll.Coll()) {
				Vector3 move_hor_force;
				
				float f = move_hor_force_x;
				float curr_f = 0; 
				
				if (gravity_force < 0) {
					curr_f = f;
				}
				else {
					curr_f = -f;	
				}
					
				
				if (move_left) {
					move_hor_force = new Vector3(-curr_f,0,0);
				}
				else {
					move_hor_force = new Vector3(curr_f,0,0);
				}
				
				physBody.rigidbody.AddForce(move_hor_force, ForceMode.Impulse);
				
			}
			
			// Engine pitch rises at 3 per second until it reaches about 2.
			if (body.audio.pitch < 2) {
				body.audio.pitch += Time.deltaTime*3;
			}
		}
		else {
			physBody.rigidbody.drag = 0.1f;
			
			Transform wheel_rear_obj = physBody.FindChild("Wheel_Rear");
			Transform wheel_rear_dx_obj = wheel_rear_obj.FindChild("Wheel_Rear_Dx");
			HingeJoint hin = wheel_rear_dx_obj.GetComponent<HingeJoint>();
			hin.useMotor = false; 
			wheel_rear_dx_obj.rigidbody.angularDrag = wheel_angular_drag_stop;
			
			Transform wheel_rear_sx_obj = wheel_rear_obj.FindChild("Wheel_Rear_Sx");
			HingeJoint hin2 = wheel_rear_sx_obj.GetComponent<HingeJoint>();
			hin2.useMotor = false; 
			wheel_rear_sx_obj.rigidbody.angularDrag = wheel_angular_drag_stop;
			
			Transform wheel_front_obj = physBody.FindChild("Wheel_Front");
			Transform wheel_front_dx_obj = wheel_front_obj.FindChild("Wheel_Front_Dx");
			HingeJoint hin3 = wheel_front_dx_obj.GetComponent<HingeJoint>();
			hin3.useMotor = false; 
			wheel_front_dx_obj.rigidbody.angularDrag = wheel_angular_drag_stop;
			
			Transform wheel_front_sx_obj = wheel_front_obj.FindChild("Wheel_Front_Sx");
			HingeJoint hin4 = wheel_front_sx_obj.GetComponent<HingeJoint>();
			hin4.useMotor = false; 	
			wheel_front_sx_obj.rigidbody.angularDrag = wheel_angular_drag_stop;
			
			if (body.audio.pitch > 1) {
				body.audio.pitch -= Time.deltaTime*2;
			}
		}
	}
	
	/// <summary>
	/// Turns off all four motors, brakes the wheels with angular drag 30 and raises body drag to
	/// 1.1. Engine pitch falls at 2 per second toward 1, and the chimneys go back to their cached
	/// defaults.
	/// </summary>
	private void Stop () {
		
		physBody.rigidbody.drag = 1.1f;
		
		Transform wheel_rear_obj = physBody.FindChild("Wheel_Rear");
		Transform wheel_rear_dx_obj = wheel_rear_obj.FindChild("Wheel_Rear_Dx");
		HingeJoint hin = wheel_rear_dx_obj.GetComponent<HingeJoint>();
		hin.useMotor = false; 
		wheel_rear_dx_obj.rigidbody.angularDrag = wheel_angular_drag_stop;
		
		Transform wheel_rear_sx_obj = wheel_rear_obj.FindChild("Wheel_Rear_Sx");
		HingeJoint hin2 = wheel_rear_sx_obj.GetComponent<HingeJoint>();
		hin2.useMotor = false; 
		wheel_rear_sx_obj.rigidbody.angularDrag = wheel_angular_drag_stop;
		
		Transform wheel_front_obj = physBody.FindChild("Wheel_Front");
		Transform wheel_front_dx_obj = wheel_front_obj.FindChild("Wheel_Front_Dx");
		HingeJoint hin3 = wheel_front_dx_obj.GetComponent<HingeJoint>();
		hin3.useMotor = false; 
		wheel_front_dx_obj.rigidbody.angularDrag = wheel_angular_drag_stop;
		
		Transform wheel_front_sx_obj = wheel_front_obj.FindChild("Wheel_Front_Sx");
		HingeJoint hin4 = wheel_front_sx_obj.GetComponent<HingeJoint>();
		hin4.useMotor = false; 	
		wheel_front_sx_obj.rigidbody.angularDrag = wheel_angular_drag_stop;

		
		//EngineSound
		if (body.audio.pitch > 1) {
			body.audio.pitch -= Time.deltaTime*2;
		}
		
		for (int i=0; i<chimneys.Length; i++) {
			chimneys[i].startColor = particles_start_color[i];
			chimneys[i].startSize = particles_start[i];
		}
		
	}
	
	/// <summary>
	/// Clamps only the y component of the physics body's velocity to ±velocity_y_max; x and z are
	/// kept.
	/// </summary>
	private void CheckVelocity () {

		if (physBody.rigidbody.velocity.y > velocity_y_max) {
			physBody.rigidbody.velocity = new Vector3(physBody.rigidbody.velocity.x,velocity_y_max,physBody.rigidbody.velocity.z);
		}
		else if (physBody.rigidbody.velocity.y < -velocity_y_max) {
			physBody.rigidbody.velocity = new Vector3(physBody.rigidbody.velocity.x,-velocity_y_max,physBody.rigidbody.velocity.z);
		}
	}
	
	/// <summary>
	/// The sign of the torque about the body's local x axis picks the tilt direction; each call
	/// adds one 0.8 impulse.
	/// </summary>
	public void RotLeft () {
		rot_force_apply = rot_force;
		Apply_Rot ();
	}
	
	public void RotRight () {
		rot_force_apply = -1 * rot_force;
		Apply_Rot ();
	}
	
	private void Apply_Rot () {
		Debug.Log("Rotate");
		// Resets the angular drag of ModBody's rigidbody before each tilt impulse.
		body.rigidbody.angularDrag = 1.0f;		
		body.rigidbody.AddRelativeTorque(rot_force_apply, 0, 0, ForceMode.Impulse);
	}
	
	public void Jump () {
		jump = true;
	}
	
	private void Apply_Jump () {
		// The push is opposite to gravity: gravity -9 gives Sign -1, so +240 on y; after a flip
		// the push is -240.
		body.rigidbody.AddForce(new Vector3(0, -jump_force * Mathf.Sign(gravity_force),0), ForceMode.Force);
	}
	
	/// <summary>
	/// Flips the gravity sign, clears the movement flags, shows the gravity ring while inverted,
	/// and tells every Player_SubObj_CS child to flip as well.
	/// </summary>
	public void Gravity_Reverse () {
		if (energy_actual > 0) {
			rotated = false;
			move_left = false;
			move_right = false;
			g_inv = true;
			gravity_force *= -1;
			anti_grav_timer = 0;
			
			gravity_reverse = gravity_force > 0;
			if (gravityRing) {
				
				if (gravity_force > 0) {
					gravityRing.gameObject.SetActive(true);
					gravity_reverse = true;
				}
				else {
					gravityRing.gameObject.SetActive(false);
					gravity_reverse = false;
				}
			}
			
			Player_SubObj_CS[] sub_obj_s = gameObject.GetComponentsInChildren<Player_SubObj_CS>();
			foreach (Player_SubObj_CS sub_obj in sub_obj_s) {
				sub_obj.GravityReverse();
			}
		}
		else if (energy_actual <= 0  && (gravity_force > 0)) {
			GravityRestore();
		}
	}
	
	/// <summary>
	/// Called only while gravity_force &gt; 0, so the flip brings it back to negative and hides the
	/// ring.
	/// </summary>
	private void GravityRestore () {
		
		gravity_force *= -1;
		anti_grav_timer = 0;
		
		rotated = false;
		
		move_left = false;
		move_right = false;
		
		g_inv = false;

		gravity_reverse = gravity_force > 0;
		if (gravityRing) {
			
			if (gravity_force > 0) {
				gravityRing.gameObject.SetActive(true);
				gravity_reverse = true;
			}
			else {
				gravityRing.gameObject.SetActive(false);
				gravity_reverse = false;
			}
		}
		
		Player_SubObj_CS[] sub_obj_s = gameObject.GetComponentsInChildren<Player_SubObj_CS>();
		foreach (Player_SubObj_CS sub_obj in sub_obj_s) {
			sub_obj.GravityReverse();
		}
		
	}
	
	/// <summary>
	/// Shows the damage cloud while damage is above 0 and hides it otherwise.
	/// </summary>
	private void CheckSkull () {
		if (damage > 0) {
			Transform cloud_obj = physBody.FindChild("Damage_Cloud");
			
			if (cloud_obj) {
				cloud_obj.gameObject.SetActive(true);
			}
		}
		else {
			Transform cloud_obj = physBody.FindChild("Damage_Cloud");
			
			if (cloud_obj) {
				cloud_obj.gameObject.SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// Forces the cloud on. CheckSkull hides it again on the next Update if damage is 0.
	/// </summary>
	private void SetSkull () {
		Transform cloud_obj = physBody.FindChild("Damage_Cloud");
			
		if (cloud_obj) {
			cloud_obj.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// An active shield blocks all damage. heart_actual_life may go below 0, which Update settles.
	/// health is clamped at 0 and tints the mesh.
	/// </summary>
	public void ApplyDamage (float rec_damage) {

			
		if (tankShield_Active == false) {
			if (heart_actual_life > 0) {
				heart_actual_life -= rec_damage;
			}
			
			damage_timer = damage_timer_start;
			damage +=rec_damage;
			
			if (health > 0) {
				health = health-rec_damage;
				if (health < 0) {
					health = 0;
				}
				SetMeshColor();
			}
		}
	}
	
	private void SetMeshColor () {
		// The green and blue channels scale with remaining health, e.g. health 60 of 100 gives (1,
		// 0.6, 0.6), which reddens the tank.
		float val = health/start_healt;
		body_mesh.material.color = new Color(1, val, val);
	}
	
	private void ResetMeshColor () {
		body_mesh.material.color = new Color(1, 1, 1);
	}
	
	public void ApplyExplosion (float power) {
		ApplyDamage (power);
	}
	
	public void Death () {
		
		// The explosion is placed at the body's x and y with z forced to 0.
		Vector3 pos = new Vector3(body.position.x, body.position.y, 0);
		Transform clone;
		clone = Instantiate(explosionPrefab, pos, Quaternion.identity) as Transform;
		clone.SendMessage("Explode",SendMessageOptions.DontRequireReceiver);
		
		// General_3D must exist in the scene for the restart message.
		GameObject p = GameObject.Find("General_3D");
		p.SendMessage("ToRestart",SendMessageOptions.DontRequireReceiver);
		
		// The AudioList object is detached so that it is not destroyed along with the tank.
		audioList.transform.parent = null;
		Destroy(gameObject);
	}
	
	public void GetGem () {
		
	}
	
	public void AddLife (int life_rec) {
		// Refills only the current heart, and only if it is not already full; the hearts count is
		// unchanged.
		if (heart_actual_life < hearts_life) {
			heart_actual_life = hearts_life;
			GameObject p = GameObject.Find("Heart_"+hearts);
			p.SendMessage("Life",1f,SendMessageOptions.DontRequireReceiver);
			p.SendMessage("Reload",SendMessageOptions.DontRequireReceiver);
		}
		else {
			
		}
	}
	
	public void AddShield (int shield_rec) {
		// Each call restarts the shield at its full 10 seconds.
		tankShield.gameObject.SetActive(true);
		tankShield_Active = true;
		tankShield_timer = tankShield_duration;
	}
	
	public void AddCoin (int coin_rec) {
		
	}
	
	public void MegaBullet (int bullets_rec) {
		Debug.Log("RecMega");
		// Replaces the stored count instead of adding to it: 3 left plus MegaBullet(5) leaves 5.
		megaBullets = bullets_rec;
	}

	public void AllCoinsChallengeOk () {
		// Passes the challenge result to the Exit_3_3D object, which must be in the scene.
		GameObject p = GameObject.Find("Exit_3_3D");
		p.transform.SendMessage("AllCoinsOk",SendMessageOptions.DontRequireReceiver);
	}
	
	public void TransportTo (Vector3 new_pos) {
		// Moves the cached ModBody transform directly, bypassing physics forces.
		body.position = new_pos;
	}
	
	/// <summary>
	/// Same detach and destroy as Death, without the explosion or the restart message.
	/// </summary>
	public void Exit () {
		audioList.transform.parent = null;
		Destroy(gameObject);
	}
	
}
