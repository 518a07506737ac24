/*
 * Drives a physics-based player tank in Unity. Public methods called by input or other scripts
 * (moving, rotating, jumping, firing, flipping gravity, pickups) set flags or apply forces, and
 * each frame Update turns those flags into wheel hinge motors, drag, jump thrust, shield and
 * damage timers, and a body tint based on health. Start reads the selected tank's upgrade levels
 * from PlayerPrefs to scale health, shield time and reload times, and it looks up child transforms
 * by name. The sign of gravity_force is the shared state that sets jump direction, which way each
 * move command faces and drives the tank, and what the camera is told. Death and Exit both add the
 * collected coins to PlayerPrefs and destroy the player.
 */
using UnityEngine;

public class Player_3D_3_CS : MonoBehaviour {
	
	/// <summary>
	/// Only the sign is read in this class: negative means normal gravity and positive means
	/// reversed. Gravity_Reverse and GravityRestore flip it.
	/// </summary>
	private float gravity_force = -9.0f;
	/// <summary>
	/// Size of the torque impulse for RotLeft and RotRight; rot_force_apply holds it with the sign
	/// of the last call.
	/// </summary>
	private float rot_force = 0.8f;
	private bool gravity_reverse = false;
	private float rot_force_apply;
	
	
	/// <summary>
	/// Target velocity for all four wheel hinge motors; the sign chosen by the Move*_Ground and
	/// Move*_Floor helpers sets which way the wheels turn.
	/// </summary>
	private float wheel_motor_speed = 1300.0f;
	private float wheel_motor_force = 0.05f;
	private float wheel_motor_speed_apply;
	
	/// <summary>
	/// Wheel angular drag while driving; the much higher stop value makes the wheels brake on
	/// frames with no move input.
	/// </summary>
	private float wheel_angular_drag_move = 0.7f;
	private float wheel_angular_drag_stop = 30.0f;
	
	private float physBody_angular_drag = 5.0f;
	private float wheel_mass = 0.3f;
	
	private float move_hor_force_x = 0.5f;
	
	
	private bool jump = false;
	/// <summary>
	/// Applied on every Update while a jump lasts, with ForceMode.Force, so it is a sustained push
	/// and not a single impulse.
	/// </summary>
	private float jump_force = 240;
	private float jump_time = 1.0f;
	private float jump_timer = 0.0f;
	private float jump_duration = 0.4f;
	private float jump_dur_timer = 0.0f;
	
	
	private float camera_hight = 3.5f;
	private float camera_dinstance = 13.0f;
	private float camera_rot_x = 11.0f;
	
	private float smoothTime = 0.3f;
	private float smoothTime_y = 0.4f;
	private float smoothTime_zoom = 0.4f;
	private float velocity_x = 0.0f;
	private float velocity_y = 0.0f;
	private float velocity_z = 0.0f;
	
	private float velocity_rot_x = 0.0f;
	private float velocity_zoom = 0.0f;
	
	/// <summary>
	/// CheckVelocity clamps the body's vertical speed to plus or minus this value every frame.
	/// </summary>
	private float velocity_y_max = 1.0f;
	
	/// <summary>
	/// MoveForward and MoveBackward set this, and Update clears it after one Move, so the tank
	/// keeps driving only while input calls in every frame.
	/// </summary>
	private bool moving = false;
	
	// canon
	public Rigidbody bullet_1;
	public Rigidbody bullet_2;
	public Rigidbody MegaBullet_1;
	public Transform explosionPrefab;
	public Transform shot_expl;
	
	/// <summary>
	/// Starting energy; Fire_1, Fire_2 and Gravity_Reverse act only while energy_actual is above
	/// zero.
	/// </summary>
	public int energy_num = 6;
	private int energy_actual;

	private float anti_grav_timer = 0.0f;
	public float anti_grav_time = 10.0f;
	
	private Transform cannon_start;
	private Transform gravityRing;
	
	private Transform tankShield;
	private bool tankShield_Active = false;
	private float tankShield_timer;
	public float tankShield_duration = 10.0f;
	
	public MeshRenderer body_mesh;
	
	private float health_timer;
	private float health_pre_death_timer;
	/// <summary>
	/// Base maximum health. Start scales it up by the health upgrade, and it is then the full value
	/// for the tint ratio and for AddLife.
	/// </summary>
	public float start_healt = 100.0f;
	private float health = 100.0f;
	private float health_self_damage_time = 20.0f;
	private float health_pre_death_time = 1.0f;
	/// <summary>
	/// Direction of the low-health flash: true while the tint brightens toward white, false while
	/// it fades back to the health ratio.
	/// </summary>
	private bool health_pre_death_up = true;
	
	/// <summary>
	/// Damage taken since the last quiet second; any positive value shows the damage cloud in
	/// CheckSkull.
	/// </summary>
	private float damage = 0.0f;
	private float damage_timer = 1.0f;
	private float damage_timer_start = 1.0f;
	
	private float norm_camera_size = 4.0f;
	private float camera_size = 4.0f;
	
	private GameObject audioList;
	
	private int player_selected;

	public float time_to_reload_fire_1 = 1.5f;
	public float time_to_reload_fire_2 = 1.5f;
	public float time_to_reload_gravity = 1.0f;
	
	/// <summary>
	/// Exhaust emitters. particles_start and particles_start_color keep each emitter's start size
	/// and colour, so Stop can restore them after Move enlarges and greys them.
	/// </summary>
	public ParticleSystem[] chimneys;
	private float[] particles_start;
	private Color[] particles_start_color;
	
	
	private float body_angle_y;
	
	
	// rotazione
	private bool rot_r = true;
	
	// movimento
	private bool forward_move;
	private bool backward_move;
	private bool rotated;
	private bool move_left;
	private bool move_right;
	private bool g_inv;
	
	private Transform physBody;
	private Transform body;
	
	private GameObject button_fire_1;
	private GameObject button_fire_2;
	private GameObject button_fire_gravity;
	private GameObject button_shield;
	private GameObject button_megaBullet;
	
	/// <summary>
	/// Number of loaded mega bullets, from 0 to 3; while it is above zero, Fire_1 shoots
	/// MegaBullet_1 instead of bullet_1.
	/// </summary>
	private int megaBullets = 0;
	
	public GearGroundColl_CS wheel_front_coll;
	public GearGroundColl_CS wheel_rear_coll;
	
	
	private bool cameraShake = false;
	private float cameraShakeStartVal = 0.07f;
	private float cameraShakeTimeVal = 0.3f;
	private float cameraShakeTimeValOrigin = 0.3f;
	
	GameObject main_camera;
	CameraScript cameraSc;
	
	/// <summary>
	/// Keys held; AddKey adds one and UseAKey spends one.
	/// </summary>
	private int keys = 0;
	
	/// <summary>
	/// Coins picked up in this run; they join the stored total only on Death or Exit.
	/// </summary>
	private int coinsTot = 0;
	
	
	void Start () {
		
		Application.targetFrameRate = 60;
		
		
		// Both arrays line up with chimneys by index.
		particles_start = new float[chimneys.Length];
		particles_start_color = new Color[chimneys.Length];
		
		
		for(int i = 0; i < chimneys.Length; i++) {
			particles_start[i] = chimneys[i].startSize;
			particles_start_color[i] = chimneys[i].startColor;
		}
		
		// Children are found by exact name. physBody carries the rigidbody that movement forces
		// and drag act on, and body is the visible model that is turned, tilted and followed by
		// the camera.
		physBody = transform.FindChild("Body");
		body = physBody.FindChild("ModBody");
		
		
		main_camera = GameObject.Find("Main Camera");
		cameraSc = main_camera.GetComponent<CameraScript>();
		cameraSc.SetPlayer(body);
		
		
		
		this.gameObject.name = "Player";
		
		energy_actual = energy_num;
		rot_force_apply = rot_force;
		
		
		// PlayerPrefs.GetInt and GetFloat return 0 for missing keys, which leaves every stat at
		// its base value.
		player_selected = PlayerPrefs.GetInt("tank_selected");
		
		float h = PlayerPrefs.GetFloat("tank_" + player_selected + "_health");
		// Each health level adds 10 percent: level 5 gives 100 + 100 * 0.5 = 150.
		start_healt = start_healt + (start_healt * (h * 0.1f));
		health = start_healt;
		
		float s = PlayerPrefs.GetFloat("tank_" + player_selected + "_shield");
		// Also 10 percent per level: shield level 2 turns 10 seconds into 12.
		tankShield_duration = tankShield_duration + (tankShield_duration * (s * 0.1f));
		
		
		float p = PlayerPrefs.GetFloat("tank_" + player_selected + "_power");
		// Each power level takes 5 percent off the base reload: power 5 gives 1.5 - 0.5 * 0.75 =
		// 1.125 seconds, and power 10 halves it.
		time_to_reload_fire_1 = time_to_reload_fire_1 - (p * 0.1f) * (time_to_reload_fire_1 * 0.5f);
		time_to_reload_fire_2 = time_to_reload_fire_2 - (p * 0.1f) * (time_to_reload_fire_2 * 0.5f);
		time_to_reload_gravity = time_to_reload_gravity - (p * 0.1f) * (time_to_reload_gravity * 0.5f);
		
		
		cannon_start = body.FindChild("Cannon_Start");
		
	
		physBody.rigidbody.angularDrag = physBody_angular_drag;
		
		// The damage cloud, gravity ring and shield start hidden; each one is optional, so a
		// missing child is skipped.
		Transform damage_cloud = physBody.FindChild("Damage_Cloud");
		if(damage_cloud) {
			damage_cloud.gameObject.SetActive(false);
		}
		
		gravityRing = body.FindChild("GravityRing_2");
		if(gravityRing) {
			gravityRing.gameObject.SetActive(false);
		}
		
		
		tankShield = body.FindChild("TankShield");
		if(tankShield) {
			tankShield.gameObject.SetActive(false);
		}
		
		audioList = GameObject.Find ("AudioList");
		body_angle_y = body.localEulerAngles.y;
		
		// Buttons
		button_fire_1 = GameObject.Find("Button_Fire_1");
		// SendMessage with DontRequireReceiver passes the upgraded reload time to the UI button
		// and does not fail if the button has no such handler.
		if(button_fire_1) {
			button_fire_1.SendMessage("SetReloadTimer", time_to_reload_fire_1, SendMessageOptions.DontRequireReceiver);
		}
		
		button_fire_2 = GameObject.Find("Button_Fire_2");
		if(button_fire_2) {
			button_fire_2.SendMessage("SetReloadTimer", time_to_reload_fire_2, SendMessageOptions.DontRequireReceiver);
		}
		
		button_fire_gravity = GameObject.Find("Button_Gravity");
		if(button_fire_gravity) {
			button_fire_gravity.SendMessage("SetReloadTimer", time_to_reload_gravity, SendMessageOptions.DontRequireReceiver);
		}
		
		button_shield = GameObject.Find("Button_Shields");
		button_megaBullet = GameObject.Find("Button_MegaBullet");
		
		
		// Carrello ruote
		Transform wheels_rear = physBody.FindChild("Wheel_Rear");
		
		Transform wheel_rear_dx = wheels_rear.FindChild("Wheel_Rear_Dx");
		// Wheel masses are set once here; Move and Stop look up the wheels and their joints again
		// by name.
		wheel_rear_dx.rigidbody.mass = wheel_mass;

		Transform wheel_rear_sx = wheels_rear.FindChild("Wheel_Rear_Sx");
		HingeJoint joint_rear_sx =  wheel_rear_sx.GetComponent<HingeJoint>();
		wheel_rear_sx.rigidbody.mass = wheel_mass;

		// Front
		Transform wheels_front = physBody.FindChild("Wheel_Front");
		
		Transform wheel_front_dx = wheels_front.FindChild("Wheel_Front_Dx");
		wheel_front_dx.rigidbody.mass = wheel_mass;

		Transform wheel_front_sx = wheels_front.FindChild("Wheel_Front_Sx");
		HingeJoint joint_front_sx =  wheel_front_sx.GetComponent<HingeJoint>();
		wheel_front_sx.rigidbody.mass = wheel_mass;

		
		GameObject mega_1 = GameObject.Find("Mega_1");
		if(null != mega_1) {
			// The three mega bullet indicators start off because megaBullets starts at zero.
			mega_1.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
		}
		
		GameObject mega_2 = GameObject.Find("Mega_2");
		if(null != mega_2) {
			mega_2.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
		}
		
		GameObject mega_3 = GameObject.Find("Mega_3");
		if(null != mega_3) {
			mega_3.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
		}
		
		
	}

	void Update () {
		
		// Vertical speed is clamped every frame, which also limits how fast a jump can rise or a
		// fall can drop.
		CheckVelocity();
		
		// The shield counts down in frame time and hides itself at zero; AddShield restarts it.
		if(tankShield_Active) {
			tankShield_timer -= Time.deltaTime;
			if(tankShield_timer <= 0.0f) {
				tankShield_timer = 0.0f;
				tankShield_Active = false;
				tankShield.gameObject.SetActive(false);
			}
		} 
		
		
		// ApplyDamage resets this timer on every hit, so damage returns to zero one second after
		// the last hit, and that hides the damage cloud.
		damage_timer -= Time.deltaTime;
		if(damage_timer <= 0.0f) {
			damage_timer = damage_timer_start;
			damage = 0.0f;
		}
		
		// Below 80 percent health the tint pulses: green and blue rise at 2 per second up to 1,
		// then fall back to health / start_healt. With health 40 of 100, the tint swings between
		// 0.4 and 1, taking about 0.3 seconds each way.
		if(health < (start_healt * 0.8f)) {
			
			if(health_pre_death_up) {
				
				float grad = health / start_healt;
				
				float gComp = body_mesh.material.color.g + (2.0f * Time.deltaTime);
				if(gComp > 1.0f) {
					gComp = 1.0f;
					health_pre_death_up = false;
				}
				
				body_mesh.material.color = new Color(1, gComp, gComp);
				
			} else {
				
				float grad = health / start_healt;
				float gComp = body_mesh.material.color.g - (2.0f * Time.deltaTime);
				
				if(gComp < grad) {
					gComp = grad;
					health_pre_death_up = true;
				}
				
				body_mesh.material.color = new Color(1, gComp, gComp);
			}
			
			
		} else {
			// At 80 percent health or more the tint is steady; health 90 of 100 gives Color(1,
			// 0.9, 0.9).
			float grad = health / start_healt;
			body_mesh.material.color = new Color(1, grad, grad);
			health_pre_death_up = true;
		}
		
		
		// Destroy takes effect at the end of the frame, so the rest of this Update still runs once
		// after Death.
		if(health <= 0.0f) {
			Death();
		}
		
		// Move runs only on frames where a move command arrived; clearing the flag makes the tank
		// brake as soon as input stops.
		if(moving) {
			Move();
			moving = false;
		} else {
			Stop();
		}
		
		// A jump pushes for jump_duration, then jump_time must pass before the next one.
		if(jump_timer > 0.0f) {
			// While the cooldown runs, any new jump request is dropped each frame.
			jump_timer -= Time.deltaTime;
			jump = false;
			if(jump_timer <= 0.0f) {
				jump_timer = 0.0f;
			}
		} else if(jump) {
			// A duration timer of zero marks a jump that has not started, so the 0.4 second push
			// is armed once per jump. After the push ends, a 1 second cooldown follows.
			if(jump_dur_timer == 0.0f) {
				jump_dur_timer = jump_duration;
			}
			jump_dur_timer -= Time.deltaTime;
			if(jump_dur_timer <= 0.0f) {
				jump_dur_timer = 0.0f;
				jump_timer = jump_time;
				jump = false;
			} else {
				Apply_Jump();
			}
		}
		
		// The damage cloud follows the damage value as updated earlier in this frame.
		CheckSkull();
		
		// The camera is told the gravity state every frame, not only when it flips.
		cameraSc.SetGravity(gravity_reverse);
		
	}
	
	/// <summary>
	/// Checks joystick buttons 0 to 19 in order and logs only the lowest-numbered one held, even if
	/// several are down.
	/// </summary>
	void DebugLogJoystickButtonPresses () {
		if(Input.GetKey(KeyCode.JoystickButton0)) {
			Debug.Log(KeyCode.JoystickButton0);
		} else if(Input.GetKey(KeyCode.JoystickButton1)) {
			Debug.Log(KeyCode.JoystickButton1);
		} else if(Input.GetKey(KeyCode.JoystickButton2)) {
			Debug.Log(KeyCode.JoystickButton2);
		} else if(Input.GetKey(KeyCode.JoystickButton3)) {
			Debug.Log(KeyCode.JoystickButton3);
		} else if(Input.GetKey(KeyCode.JoystickButton4)) {
			Debug.Log(KeyCode.JoystickButton4);
		} else if(Input.GetKey(KeyCode.JoystickButton5)) {
			Debug.Log(KeyCode.JoystickButton5);
		} else if(Input.GetKey(KeyCode.JoystickButton6)) {
			Debug.Log(KeyCode.JoystickButton6);
		} else if(Input.GetKey(KeyCode.JoystickButton7)) {
			Debug.Log(KeyCode.JoystickButton7);
		} else if(Input.GetKey(KeyCode.JoystickButton8)) {
			Debug.Log(KeyCode.JoystickButton8);
		} else if(Input.GetKey(KeyCode.JoystickButton9)) {
			Debug.Log(KeyCode.JoystickButton9);
		} else if(Input.GetKey(KeyCode.JoystickButton10)) {
			Debug.Log(KeyCode.JoystickButton10);
		} else if(Input.GetKey(KeyCode.JoystickButton11)) {
			Debug.Log(KeyCode.JoystickButton11);
		} else if(Input.GetKey(KeyCode.JoystickButton12)) {
			Debug.Log(KeyCode.JoystickButton12);
		} else if(Input.GetKey(KeyCode.JoystickButton13)) {
			Debug.Log(KeyCode.JoystickButton13);
		} else if(Input.GetKey(KeyCode.JoystickButton14)) {
			Debug.Log(KeyCode.JoystickButton14);
		} else if(Input.GetKey(KeyCode.JoystickButton15)) {
			Debug.Log(KeyCode.JoystickButton15);
		} else if(Input.GetKey(KeyCode.JoystickButton16)) {
			Debug.Log(KeyCode.JoystickButton16);
		} else if(Input.GetKey(KeyCode.JoystickButton17)) {
			Debug.Log(KeyCode.JoystickButton17);
		} else if(Input.GetKey(KeyCode.JoystickButton18)) {
			Debug.Log(KeyCode.JoystickButton18);
		} else if(Input.GetKey(KeyCode.JoystickButton19)) {
			Debug.Log(KeyCode.JoystickButton19);
		}
	}
	
	
	/// <summary>
	/// Uses a loaded mega bullet if there is one and otherwise fires bullet_1. Either way the shell
	/// starts at cannon_start with half the body's velocity, and a muzzle flash is spawned.
	/// </summary>
	public void Fire_1() {
		
		if(energy_actual > 0) {
			
			if(megaBullets > 0) {
				megaBullets--;
				Rigidbody bullet = (Rigidbody) Instantiate(MegaBullet_1, cannon_start.position, cannon_start.rotation);
				bullet.velocity = physBody.rigidbody.velocity * 0.5f;
				ShotExpl();
				ReduceEnergy(1);
				
				// The indicators follow the count left after this shot: 2 leaves Mega_1 and Mega_2
				// lit, 1 leaves only Mega_1 lit, and 0 turns all three off.
				if(megaBullets == 2) {
					
					GameObject mega_1 = GameObject.Find("Mega_1");
					mega_1.SendMessage("SetActive", true, SendMessageOptions.DontRequireReceiver);
					
					GameObject mega_2 = GameObject.Find("Mega_2");
					mega_2.SendMessage("SetActive", true, SendMessageOptions.DontRequireReceiver);
					
					GameObject mega_3 = GameObject.Find("Mega_3");
					mega_3.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
					
				} else if(megaBullets == 1) {
					
					GameObject mega_1 = GameObject.Find("Mega_1");
					mega_1.SendMessage("SetActive", true, SendMessageOptions.DontRequireReceiver);
					
					GameObject mega_2 = GameObject.Find("Mega_2");
					mega_2.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
					
					GameObject mega_3 = GameObject.Find("Mega_3");
					mega_3.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
					
				} else {
					
					GameObject mega_1 = GameObject.Find("Mega_1");
					mega_1.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
					
					GameObject mega_2 = GameObject.Find("Mega_2");
					mega_2.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
					
					GameObject mega_3 = GameObject.Find("Mega_3");
					mega_3.SendMessage("SetActive", false, SendMessageOptions.DontRequireReceiver);
					
				}
				
				
			} else {
				Rigidbody bullet = (Rigidbody) Instantiate(bullet_1, cannon_start.position, cannon_start.rotation);
				bullet.velocity = physBody.rigidbody.velocity * 0.5f;
				ShotExpl();
				ReduceEnergy(1);
			} 
			
		}
	}
	
	/// <summary>
	/// Same as the plain branch of Fire_1, but with bullet_2 and no use of mega bullets.
	/// </summary>
	public void Fire_2() {
		
		if(energy_actual > 0) {
			Rigidbody bullet = (Rigidbody) Instantiate(bullet_2, cannon_start.position, cannon_start.rotation);
			bullet.velocity = physBody.rigidbody.velocity * 0.5f;
			ShotExpl();
			ReduceEnergy(1);
		}
		
	}
	
	/// <summary>
	/// The flash is parented to Body so it moves with the tank while it plays.
	/// </summary>
	private void ShotExpl() {
		Transform expl = (Transform) Instantiate(shot_expl, cannon_start.position, cannon_start.rotation);
		expl.parent = transform.FindChild("Body");
	}
	
	
	private void ReduceEnergy(int val) {
		
	}
	
	public void AddEnergy() {
		
	}
	
	/// <summary>
	/// With normal gravity the body faces yaw 180 and the motor runs positive; with reversed
	/// gravity it faces yaw 0 and the motor runs negative.
	/// </summary>
	public void MoveForward() {
		moving = true;
		
		
		if(gravity_force < 0.0f) {
		
			MoveLeft_Ground();
		
		} else {
			
			MoveLeft_Floor();
			
		}
		
			
		
	}
	
	/// <summary>
	/// Mirror of MoveForward, with the two headings and motor signs swapped.
	/// </summary>
	public void MoveBackward() {
		moving = true;
		
		if(gravity_force < 0.0f) {
		
			MoveRight_Ground();
		
		} else {
			
			MoveRight_Floor();
			
		}
		
		
		
	}
	
	/// <summary>
	/// Each of these helpers keeps the body's z tilt, sets the heading and the motor sign, and
	/// records move_left or move_right, which Move uses to choose the push direction.
	/// </summary>
	private void MoveLeft_Ground() {
		
		move_left = true;
		move_right = false;
		body.localEulerAngles = new Vector3(0.0f, 180.0f, body.localEulerAngles.z);
			
		wheel_motor_speed_apply = wheel_motor_speed;	
	}
	
	private void MoveRight_Ground() {
		
		move_right = true;
		move_left = false;
		body.localEulerAngles = new Vector3(0.0f, 0.0f, body.localEulerAngles.z);
			
		wheel_motor_speed_apply = -wheel_motor_speed;		
	}
	
	private void MoveLeft_Floor() {
		
		move_right = true;
		move_left = false;
		body.localEulerAngles = new Vector3(0.0f, 0.0f, body.localEulerAngles.z);
			
		wheel_motor_speed_apply = -wheel_motor_speed;	
	}
	
	private void MoveRight_Floor() {
		move_left = true;
		move_right = false;
		body.localEulerAngles = new Vector3(0.0f, 180.0f, body.localEulerAngles.z);
			
		wheel_motor_speed_apply = wheel_motor_speed;		

	}
	
	private void Move() {
		
		// Move
		if(moving) {
			
			// Pariticelle
			for(int i = 0; i < chimneys.Length; i++) {
				// Exhaust doubles in size and turns grey while moving; Stop restores the saved
				// values.
				chimneys[i].startSize = particles_start[i] * 2.0f;
				chimneys[i].startColor = new Color(0.75f, 0.75f, 0.75f, 1.0f);
			}
			
			// All four wheel hinges share one motor value so they turn together.
			JointMotor motor = new JointMotor();
			motor.force = wheel_motor_force;
			motor.targetVelocity = wheel_motor_speed_apply;
			
			// Linear drag is kept lower while driving than the 1.1 that Stop sets.
			physBody.rigidbody.drag = 0.2f;
			
			
			Transform wheels_rear = physBody.FindChild("Wheel_Rear");
		
			Transform wheel_rear_dx = wheels_rear.FindChild("Wheel_Rear_Dx");
			HingeJoint joint_rear_dx =  wheel_rear_dx.GetComponent<HingeJoint>();				
			joint_rear_dx.motor = motor;
			joint_rear_dx.useMotor = true;
			wheel_rear_dx.rigidbody.angularDrag = wheel_angular_drag_move;
			
			Transform wheel_rear_sx = wheels_rear.FindChild("Wheel_Rear_Sx");
			HingeJoint joint_rear_sx =  wheel_rear_sx.GetComponent<HingeJoint>();			
			joint_rear_sx.motor = motor;
			joint_rear_sx.useMotor = true;
			wheel_rear_sx.rigidbody.angularDrag = wheel_angular_drag_move;

			// Front
			Transform wheels_front = physBody.FindChild("Wheel_Front");
			
			Transform wheel_front_dx = wheels_front.FindChild("Wheel_Front_Dx");
			HingeJoint joint_front_dx =  wheel_front_dx.GetComponent<HingeJoint>();				
			joint_front_dx.motor = motor;
			joint_front_dx.useMotor = true;
			wheel_front_dx.rigidbody.angularDrag = wheel_angular_drag_move;
			
			Transform wheel_front_sx = wheels_front.FindChild("Wheel_Front_Sx");
			HingeJoint joint_front_sx =  wheel_front_sx.GetComponent<HingeJoint>();			
			joint_front_sx.motor = motor;
			joint_front_sx.useMotor = true;
			wheel_front_sx.rigidbody.angularDrag = wheel_angular_drag_move;
			
			
			
			// move x
			if(wheel_front_coll.Coll() || wheel_rear_coll.Coll()) {
				// This push is added only when wheel_front_coll or wheel_rear_coll returns true
				// from Coll().
				Vector3 moving_force;
				
				float move_x_force = move_hor_force_x;
				
				
				float force_apply;
				
				// The two sign flips cancel, so forward always pushes toward -x and backward
				// toward +x. With normal gravity, forward sets move_left and force_apply 0.5,
				// giving -0.5. With reversed gravity, forward sets move_right and force_apply
				// -0.5, which again gives -0.5.
				if(gravity_force < 0.0f) {
					force_apply = move_x_force;
				} else {
					force_apply = -move_x_force;
				}
				
				if(move_left) {
					
					moving_force = new Vector3(-force_apply, 0.0f, 0.0f);
				} else {
					
					moving_force = new Vector3(force_apply, 0.0f, 0.0f);
				}
				physBody.rigidbody.AddForce(moving_force, ForceMode.Impulse);
			}
			
			// audio
			if(body.audio.pitch < 2.0f) {
				// Engine pitch climbs at 3 per second; the check comes before the add, so the
				// pitch can pass 2 by one frame's step.
				body.audio.pitch += 3.0f * Time.deltaTime;
			}
			
			
		} else {	// Stop
			
			physBody.rigidbody.drag = 0.1f;
			
			Transform wheels_rear = physBody.FindChild("Wheel_Rear");
		
			Transform wheel_rear_dx = wheels_rear.FindChild("Wheel_Rear_Dx");
			HingeJoint joint_rear_dx =  wheel_rear_dx.GetComponent<HingeJoint>();				
			joint_rear_dx.useMotor = false;
			wheel_rear_dx.rigidbody.angularDrag = wheel_angular_drag_stop;
			
			Transform wheel_rear_sx = wheels_rear.FindChild("Wheel_Rear_Sx");
			HingeJoint joint_rear_sx =  wheel_rear_sx.GetComponent<HingeJoint>();			
			joint_rear_sx.useMotor = false;
			wheel_rear_sx.rigidbody.angularDrag = wheel_angular_drag_stop;

			// Front
			Transform wheels_front = physBody.FindChild("Wheel_Front");
			
			Transform wheel_front_dx = wheels_front.FindChild("Wheel_Front_Dx");
			HingeJoint joint_front_dx =  wheel_front_dx.GetComponent<HingeJoint>();				
			joint_front_dx.useMotor = false;
			wheel_front_dx.rigidbody.angularDrag = wheel_angular_drag_stop;
			
			Transform wheel_front_sx = wheels_front.FindChild("Wheel_Front_Sx");
			HingeJoint joint_front_sx =  wheel_front_sx.GetComponent<HingeJoint>();			
			joint_front_sx.useMotor = false;
			wheel_front_sx.rigidbody.angularDrag = wheel_angular_drag_stop;	
			
			
			// audio			
			if(body.audio.pitch > 1.0f) {
				body.audio.pitch -= 2.0f * Time.deltaTime;
			}
		}
	}
	
	/// <summary>
	/// Runs on every frame without move input. It turns off all four motors, raises wheel angular
	/// drag to 30 so the wheels brake, and sets higher body drag.
	/// </summary>
	private void Stop() {

		physBody.rigidbody.drag = 1.1f;
		
		Transform wheels_rear = physBody.FindChild("Wheel_Rear");
		
		Transform wheel_rear_dx = wheels_rear.FindChild("Wheel_Rear_Dx");
		HingeJoint joint_rear_dx =  wheel_rear_dx.GetComponent<HingeJoint>();				
		joint_rear_dx.useMotor = false;
		wheel_rear_dx.rigidbody.angularDrag = wheel_angular_drag_stop;
		
		Transform wheel_rear_sx = wheels_rear.FindChild("Wheel_Rear_Sx");
		HingeJoint joint_rear_sx =  wheel_rear_sx.GetComponent<HingeJoint>();			
		joint_rear_sx.useMotor = false;
		wheel_rear_sx.rigidbody.angularDrag = wheel_angular_drag_stop;

		// Front
		Transform wheels_front = physBody.FindChild("Wheel_Front");
		
		Transform wheel_front_dx = wheels_front.FindChild("Wheel_Front_Dx");
		HingeJoint joint_front_dx =  wheel_front_dx.GetComponent<HingeJoint>();				
		joint_front_dx.useMotor = false;
		wheel_front_dx.rigidbody.angularDrag = wheel_angular_drag_stop;
		
		Transform wheel_front_sx = wheels_front.FindChild("Wheel_Front_Sx");
		HingeJoint joint_front_sx =  wheel_front_sx.GetComponent<HingeJoint>();			
		joint_front_sx.useMotor = false;
		wheel_front_sx.rigidbody.angularDrag = wheel_angular_drag_stop;
		
		
		
		// audio
		
		if(body.audio.pitch > 1.0f) {
			// Pitch falls at 2 per second back toward 1.
			body.audio.pitch -= 2.0f * Time.deltaTime;
		}
		
		// Particelle
		for(int i = 0; i < chimneys.Length; i++) {
			chimneys[i].startColor = particles_start_color[i];
			chimneys[i].startSize = particles_start[i];
		}
		
	}
	
	/// <summary>
	/// Example: a vertical speed of 3 is cut to 1 and a speed of -2.5 becomes -1, while x and z are
	/// kept.
	/// </summary>
	private void CheckVelocity() {
		if(physBody.transform.rigidbody.velocity.y > velocity_y_max) {
			physBody.rigidbody.velocity = new Vector3(physBody.transform.rigidbody.velocity.x, velocity_y_max, physBody.transform.rigidbody.velocity.z);
		} else if(physBody.transform.rigidbody.velocity.y < -velocity_y_max) {
			physBody.transform.rigidbody.velocity = new Vector3(physBody.transform.rigidbody.velocity.x, -velocity_y_max, physBody.transform.rigidbody.velocity.z);
		}
	}
	
	
	/// <summary>
	/// RotLeft uses positive torque and RotRight negative; each call is a single impulse about the
	/// body's local x axis.
	/// </summary>
	public void RotLeft() {
		rot_force_apply = rot_force;
		Apply_Rot();
	}
	
	public void RotRight() {
		rot_force_apply = -1.0f * rot_force;
		Apply_Rot();
	}
	
	/// <summary>
	/// Angular drag is set to 1 before each impulse, so the spin dies out once input stops.
	/// </summary>
	private void Apply_Rot() {
		
		body.rigidbody.angularDrag = 1.0f;
		body.rigidbody.AddRelativeTorque(rot_force_apply, 0.0f, 0.0f, ForceMode.Impulse);
	}
	
	public void Jump() {
		
		jump = true;
	}
	
	/// <summary>
	/// Pushes against gravity: with gravity_force at -9 the sign is -1, so the force is +240 on y;
	/// after a flip it is -240.
	/// </summary>
	private void Apply_Jump() {
		
		body.rigidbody.AddForce(new Vector3(0.0f, -jump_force * Mathf.Sign(gravity_force), 0.0f), ForceMode.Force);
	}
	
	/// <summary>
	/// With energy, this flips the gravity sign, clears the movement flags, shows or hides the
	/// gravity ring to match, and tells every Player_SubObj_CS child to reverse.
	/// </summary>
	public void Gravity_Reverse() {
		
		if(energy_actual > 0) {
			
			rotated = false;
			
			move_left = false;
			move_right = false;
			
			g_inv = true;

				gravity_force *= -1.0f;
				
				anti_grav_timer = 0.0f;
				
				// gravity_reverse is true while gravity_force is positive; the ring branch sets
				// the same value again.
				gravity_reverse = gravity_force > 0.0f;
				if(gravityRing) {
					if(gravity_force > 0.0f) {
						gravityRing.gameObject.SetActive(true);
						gravity_reverse = true;
					} else {
						gravityRing.gameObject.SetActive(false);
						gravity_reverse = false;
					}
				}
				
				
				Player_SubObj_CS[] sub_obj_s = this.gameObject.GetComponentsInChildren<Player_SubObj_CS>();
				foreach(Player_SubObj_CS sub_obj in sub_obj_s) {
					sub_obj.GravityReverse();
				}
			
		} else if(energy_actual <= 0 && gravity_force > 0.0f) {
			
			// With no energy, the call can only bring reversed gravity back to normal.
			GravityRestore();
			
		}
		
	}
	
	/// <summary>
	/// Flips gravity back and repeats the ring, flag and child updates of Gravity_Reverse, but sets
	/// g_inv to false.
	/// </summary>
	private void GravityRestore() {
		
		gravity_force *= -1.0f;
		
		
		anti_grav_timer = 0.0f;
		rotated = false;
		
		
		move_left = false;
		move_right = false;
		
		g_inv = false;
		
		gravity_reverse = gravity_force > 0.0f;
		if(gravityRing) {
			if(gravity_force > 0.0f) {
				gravityRing.gameObject.SetActive(true);
				gravity_reverse = true;
			} else {
				gravityRing.gameObject.SetActive(false);
				gravity_reverse = false;
			}
		}
		
		Player_SubObj_CS[] sub_obj_s = this.gameObject.GetComponentsInChildren<Player_SubObj_CS>();
		foreach(Player_SubObj_CS sub_obj in sub_obj_s) {
			sub_obj.GravityReverse();
		}
		
	}
	
	/// <summary>
	/// Shows the damage cloud while damage is above zero, and hides it once Update's one second
	/// window resets damage.
	/// </summary>
	private void CheckSkull() {
		
		if(damage > 0.0f) {
			Transform damage_cloud = physBody.FindChild("Damage_Cloud");
			if(damage_cloud) {
				damage_cloud.gameObject.SetActive(true);
			}
		} else {
			Transform damage_cloud = physBody.FindChild("Damage_Cloud");
			if(damage_cloud) {
				damage_cloud.gameObject.SetActive(false);
			}
		}

	}
	
	private void SetSkull() {
		
		Transform damage_cloud = physBody.FindChild("Damage_Cloud");

		if(damage_cloud) {
			damage_cloud.gameObject.SetActive(true);
		}
	}
	
	
	/// <summary>
	/// Ignored entirely while the shield is up. Otherwise it shakes the camera, restarts the damage
	/// window and subtracts from health, clamped at zero, and Update then calls Death. Example:
	/// health 10 hit for 25 becomes 0.
	/// </summary>
	public void ApplyDamage(float rec_damage) {

		if(!tankShield_Active) {

			cameraSc.SetShake(true);
			
			damage_timer = damage_timer_start;
			damage += rec_damage;
			
			if(health > 0.0f) {
				health -= rec_damage;
				if(health < 0.0f) {
					health = 0.0f;
				}
			}
			
		}
		
	}
	
	private void ResetMeshColor() {
		body_mesh.material.color = new Color(1, 1, 1);
	}
	
	/// <summary>
	/// Explosions take the same path, so the shield blocks them too.
	/// </summary>
	public void ApplyExplosion(float power) {
		
		ApplyDamage(power);
	}
	
	
	/// <summary>
	/// Spawns the explosion, asks General_3D to restart, adds the run's coins to the saved total,
	/// then destroys the player.
	/// </summary>
	public void Death() {
		// The explosion is placed at z = 0, on the play plane.
		Vector3 expl_pos = new Vector3( body.position.x, body.position.y, 0);
		Transform expl = (Transform) Instantiate(explosionPrefab, expl_pos, Quaternion.identity);
		expl.SendMessage("Explode", SendMessageOptions.DontRequireReceiver);
		
		GameObject general = GameObject.Find("General_3D");
		general.SendMessage("ToRestart", SendMessageOptions.DontRequireReceiver);
		
		
		// Unparenting audioList means destroying this object does not take it along as a child.
		audioList.transform.parent = null;
		
		// The run's coins are added to the stored total and saved at once.
		int coins = PlayerPrefs.GetInt("coins");
		coins += coinsTot;
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.Save();
		
		Destroy(this.gameObject);
	}
	
	public void GetGem() {
		
	}
	
	
	
	/// <summary>
	/// Restores full health whatever life_rec is, and resets the flash direction.
	/// </summary>
	public void AddLife(int life_rec) {
		health = start_healt;
		health_pre_death_up = true;
	}
	
	/// <summary>
	/// Shows the shield and restarts its timer at the upgraded duration, whatever shield_rec is.
	/// </summary>
	public void AddShield(int shield_rec) {
		tankShield.gameObject.SetActive(true);
		tankShield_Active = true;
		tankShield_timer = tankShield_duration;
	}
	
	public bool ShieldActive() {
		return tankShield_Active;
	}
	
	
	public void AddCoin(int coins_rec) {
		coinsTot += coins_rec;
	}
	
	
	// QUESTO E' IL GIOCO 3_3
	
	// Keys
	public void AddKey() {
		// Each call adds one key.
		keys++;
	}
	
	public int Keys() {
		return keys;
	}
	
	/// <summary>
	/// Spends one key and returns true, or returns false and leaves the count unchanged when no key
	/// is held.
	/// </summary>
	public bool UseAKey() {
		if(keys >= 1) {
			keys--;
			return true;
		} else {
			return false;
		}
	}
	
	
	// MegaBullet
	public void MegaBullet(int bullets_rec) {
		
		// Replaces the current count, capped at 3, so 5 becomes 3. All three indicators are
		// switched on, and Fire_1 dims them as shots are used.
		if(bullets_rec > 3) {
			bullets_rec = 3;
		}
		
		megaBullets = bullets_rec;
		
		GameObject mega_1 = GameObject.Find("Mega_1");
		if(null != mega_1) {
			mega_1.SendMessage("SetActive", true, SendMessageOptions.DontRequireReceiver);
		}
		
		GameObject mega_2 = GameObject.Find("Mega_2");
		if(null != mega_2) {
			mega_2.SendMessage("SetActive", true, SendMessageOptions.DontRequireReceiver);
		}
		
		GameObject mega_3 = GameObject.Find("Mega_3");
		if(null != mega_3) {
			mega_3.SendMessage("SetActive", true, SendMessageOptions.DontRequireReceiver);
		}
		
	}
	
	/// <summary>
	/// Adds one to the count and fires it through Fire_1, which takes it back off when there is
	/// energy for the shot; with no energy, the added bullet stays loaded.
	/// </summary>
	public void FireMegaBullet() {
		megaBullets++;
		Fire_1();
	}
	
	public bool MegaBulletActive() {
		if(megaBullets > 0) {
			return true;
		} else {
			return false;
		}
	}
	
	
	// CHALLENGES
	public void AllCoinsChallengeOk() {
		// Passes challenge completion to Exit_3_3D by message name.
		GameObject exitObj = GameObject.Find("Exit_3_3D");
		exitObj.transform.SendMessage("AllCoinsOk", SendMessageOptions.DontRequireReceiver);
	}
	
	public void AllTurretsChallengeOk() {
		GameObject exitObj = GameObject.Find("Exit_3_3D");
		exitObj.transform.SendMessage("AllTurretsOk", SendMessageOptions.DontRequireReceiver);
	}
	
	
	
	
	// MISCELLANEA
	public void TransportTo(Vector3 new_pos) {
		// Moves only the ModBody transform stored in body.
		body.position = new_pos;
	}
	
	public void ZoomIn() {
		cameraSc.ZoomIn();
	}
	
	public void ZoomOut() {
		cameraSc.ZoomOut();
	}
	
	
	/// <summary>
	/// Same coin saving and audioList detach as Death, without the explosion or restart.
	/// </summary>
	public void Exit() {
		
		
		int coins = PlayerPrefs.GetInt("coins");
		coins += coinsTot;
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.Save();

		audioList.transform.parent = null;
		Destroy(this.gameObject);
	}
	
	
}
