/*
 * Drives a side-view physics tank: public methods called from input or other objects mostly set
 * flags, timers or the gravity sign, and Update applies them each frame. Update clamps vertical
 * speed, counts down shield, damage-display and jump timers, turns the current heart's life into
 * HUD messages or death, and reverts reversed gravity after anti_grav_time. It then drives or
 * brakes the wheel hinge motors and moves the camera. Start must run first, because it resolves
 * the Body and ModBody child transforms, reads heart settings from PlayerPrefs and caches the
 * chimney smoke defaults that Stop restores.
 */
using UnityEngine;

public class Player_3D_2_CS : MonoBehaviour {
	
	/// <summary>
	/// Mirrors gravity_force &gt; 0 and is read by UpdateCamera to flip the camera's height offset
	/// below the tank.
	/// </summary>
	bool gravity_reverse = false;
	/// <summary>
	/// Only the sign is read in this class: negative is normal driving, positive is reversed.
	/// Gravity_Reverse and GravityRestore flip it by multiplying by -1.
	/// </summary>
	float gravity_force = -9.0f;
	float rot_force = 0.8f;
	float rot_force_apply;
	/// <summary>
	/// CheckVelocity keeps the body's vertical speed within -1 to +1.
	/// </summary>
	float velocity_y_max = 1.0f;
	/// <summary>
	/// Becomes each wheel hinge motor's target velocity, with the sign chosen by the
	/// MoveLeft/MoveRight methods.
	/// </summary>
	float wheel_motor_speed = 14000f;
	float wheel_motor_force=0.05f;
	float wheel_motor_speed_apply;
	float jump_force = 240f;
	/// <summary>
	/// jump_duration is how long a jump keeps pushing; jump_time is the cooldown that follows; the
	/// two timers count these down.
	/// </summary>
	float jump_time = 1f;
	float jump_duration = 0.4f;
	bool jump = false;
	float jump_timer = 0.0f;
	float jump_dur_timer = 0.0f;

	float camera_hight = 3.5f;
	float camera_dinstance = 13.0f;
	float camera_rot_x = 11.0f;
	
	private float velocity_x = 0.0f;
	private float velocity_y = 0.0f;
	private float velocity_z = 0.0f;	
	private float velocity_rot_x = 0.0f;
	
	private float smoothTime = 0.3f;
	private float smoothTime_y = 0.4f;
	
	bool moving=false;
	
	public Rigidbody bullet_1;
	public Rigidbody bullet_2;
	public Transform explosionPrefab;
	public Transform shot_expl;
	
	public int energy_num = 6;	
	int energy_actual;
	
	public float anti_grav_time = 10f;
	/// <summary>
	/// Counts up only while gravity is reversed and is reset whenever gravity flips.
	/// </summary>
	float anti_grav_timer;
	
	Transform cannon_start;
	
	Transform gravityRing;
	
	Transform tankShield;
	bool tankShield_Active;
	float tankShield_duration = 10.0f;
	float tankShield_timer;
	
	public float start_healt=100.0f;
	float health=100.0f;
	float health_timer=0.0f;
	float health_self_damage_time = 20.0f;

	/// <summary>
	/// hearts counts the remaining hearts and heart_actual_life holds the current heart's life,
	/// which is refilled to hearts_life each time a heart is lost.
	/// </summary>
	int hearts_start = 3;
	int hearts = 3;
	float hearts_life=100.0f;
	float heart_actual_life = 100.0f;
	
	/// <summary>
	/// Sum of the damage taken in the current window; it is cleared after damage_timer_start
	/// seconds without a hit and shows the damage cloud while above zero.
	/// </summary>
	float damage = 0.0f;
	float damage_timer = 1.0f;
	float damage_timer_start = 1.0f;
	
	GameObject audioList;

	int player_selected = 0;

	public ParticleSystem[] chimneys;
	/// <summary>
	/// Hold each chimney's original smoke size and colour so Stop can undo the larger grey smoke
	/// that Move sets.
	/// </summary>
	private float[] particles_start;
	private Color[] particles_start_color;

	float camera_size=4.0f;
	float body_angle_y = 0.0f;

	bool rot_r = true;

	bool forward_move;
	bool backward_move;
	bool rotated;
	bool move_left;
	bool move_right;
	bool g_inv;

	Transform physBody;
	Transform body;

	void Start(){
		
		Application.targetFrameRate = 60;

		particles_start = new float[chimneys.Length];
		particles_start_color = new Color[chimneys.Length];
		// The cached values are indexed in the same order as chimneys.
		for(int i = 0;i < chimneys.Length;i++){
			particles_start[i] = chimneys[i].startSize;
			particles_start_color[i] = chimneys[i].startColor;
		}
				
		// physBody is the "Body" child, whose rigidbody carries the tank; body is its "ModBody"
		// child, the model that is yawed to face the driving direction.
		physBody = transform.FindChild("Body");
		body = physBody.FindChild("ModBody");
		
		camera_size = 4.0f;
		
		gameObject.name = "Player";

		energy_actual = energy_num;
		rot_force_apply = rot_force;
		
		health = start_healt;

		player_selected = PlayerPrefs.GetInt("tank_selected");
		
		// GetInt returns 0 for a missing key, so 0 or a negative value keeps the default of 3
		// hearts.
		int h_c = PlayerPrefs.GetInt("Player_"+player_selected+"_hearts");
		if(h_c>0){
			hearts_start = h_c;
		}
		hearts = hearts_start;
		// The HUD holds Heart_1 to Heart_5; the icons above the count are destroyed, so 3 hearts
		// removes Heart_4 and Heart_5.
		for(int c=(hearts+1);c<=5;c++){
			GameObject actualHeart = GameObject.Find("Heart_"+c);
			Destroy(actualHeart);
		}
		
		int h_l = PlayerPrefs.GetInt("Player_"+player_selected+"_hearts_life");
		if(h_l>0){
			hearts_life = h_l;
		}
		heart_actual_life = hearts_life;
		
		cannon_start = body.FindChild("Cannon_Start");
		
		physBody.rigidbody.angularDrag = 50.0f;
		
		Transform damage_cloud = body.FindChild("Damage_Cloud");
		if(damage_cloud)damage_cloud.gameObject.SetActive(false);
		
		gravityRing = body.FindChild("Gravity_Ring");
		if(gravityRing)gravityRing.gameObject.SetActive(false);
		
		tankShield = body.FindChild("TankShield");
		if(tankShield)tankShield.gameObject.SetActive(false);
		
		audioList = GameObject.Find("AudioList");
		
		body_angle_y = body.localEulerAngles.y;
	}
	
		void Update(){
			
		// Runs before any new forces are applied this frame.
		CheckVelocity();
		
		if(tankShield_Active == true){
			tankShield_timer-=Time.deltaTime;
			if(tankShield_timer<=0.0f){
				tankShield_timer = 0.0f;
				tankShield_Active = false;
				tankShield.gameObject.SetActive(false);
			}
		}
		
		damage_timer-=Time.deltaTime;
		if(damage_timer<=0.0f){
			damage_timer = damage_timer_start;
			damage = 0.0f;
		}
		
		// When the current heart is empty and others remain, its HUD object gets "Death" and the
		// next heart starts full; an empty last heart calls Death. Example: hearts_life 100, hits
		// of 60 then 50 leave -10, so Heart_3 dies, hearts becomes 2 and life returns to 100.
		if(heart_actual_life<=0.0f){
			if(hearts>1){
				heart_actual_life = hearts_life;
				GameObject actualHeart = GameObject.Find("Heart_"+hearts);
				actualHeart.SendMessage("Death",SendMessageOptions.DontRequireReceiver);
				hearts--;
			}else{
				Death();
			}
		}else{
			float h_percent = 0.0f;
			// Fraction of the current heart left for its HUD icon, for example 25 / 100 = 0.25.
			if(heart_actual_life>0.0f)h_percent = heart_actual_life/hearts_life;
			GameObject actualHeart = GameObject.Find("Heart_"+hearts);				
			actualHeart.SendMessage("Life",h_percent,SendMessageOptions.DontRequireReceiver);				
		}

		// Reversed gravity lasts anti_grav_time seconds (10 by default) and is then undone by
		// GravityRestore.
		if(gravity_force>0.0f){
			anti_grav_timer+=Time.deltaTime;
			if(anti_grav_timer>=anti_grav_time){
				anti_grav_timer = 0.0f;
				
				GravityRestore();
			}
		}
		
		// moving is set by MoveForward or MoveBackward and cleared here after use, so a held
		// control must call again every frame or Stop releases the motors.
		if(moving){
			Move();
			moving = false;
		}else{
			Stop();
		}
		// A jump pushes for jump_duration, then jump_time must pass before the next one.
		if(jump_timer>0.0f){
			jump_timer-=Time.deltaTime;
			jump = false;
			if(jump_timer<=0.0f)jump_timer = 0.0f;
		}else if(jump){
			// A zero duration timer marks a new jump. With the defaults, Jump() gives about 0.4 s
			// of force, then 1 s in which jump requests are discarded.
			if(jump_dur_timer==0.0f)jump_dur_timer = jump_duration;
			jump_dur_timer-=Time.deltaTime;
			if(jump_dur_timer<=0.0f){
				jump_dur_timer = 0.0f;
				jump_timer = jump_time;
				jump = false;
			}else{
				Apply_Jump();
			}
		}
		CheckSkull();

		UpdateCamera();
	}
	
	void InitializeCamera(){ 
		
	}
	
	/// <summary>
	/// The camera is found by name each frame and follows on each axis through its own SmoothDamp
	/// velocity field. It stays camera_dinstance behind on z and camera_hight above the body, or
	/// below it when gravity is reversed.
	/// </summary>
	void UpdateCamera(){
		GameObject cameraObj = GameObject.Find ("Main Camera");
		
		if(cameraObj == null)return;
		if(body == null)return;
		
		//SIDE ANGLE
		float offY = camera_hight;
		float rotX = camera_rot_x;
		if(gravity_reverse){
			offY = -camera_hight;
			rotX = -camera_rot_x;
		}
		
		float pos_x = Mathf.SmoothDamp(cameraObj.transform.position.x, body.position.x, ref velocity_x, smoothTime);
		float pos_y = Mathf.SmoothDamp(cameraObj.transform.position.y, (body.position.y+offY), ref velocity_y, smoothTime_y);
		float pos_z = Mathf.SmoothDamp (cameraObj.transform.position.z, (body.position.z-camera_dinstance), ref velocity_z, smoothTime);

		cameraObj.transform.position = new Vector3(pos_x,pos_y,pos_z);	

		cameraObj.transform.LookAt(body);
	}
	
	public void Fire_1(){
		// A shot needs energy; the bullet spawns at the cannon muzzle and inherits half of the
		// tank's current velocity.
		if(energy_actual>0){
			Rigidbody bullet_inst = (Rigidbody)Instantiate(bullet_1, cannon_start.position, cannon_start.rotation);
			bullet_inst.velocity = physBody.rigidbody.velocity*0.5f;
			
			ShotExpl();
			
			ReduceEnergy(1);
		}
	}
	public void Fire_2(){
		if(energy_actual>0){
			Rigidbody bullet_inst = (Rigidbody)Instantiate(bullet_2, cannon_start.position, cannon_start.rotation);
			bullet_inst.velocity = physBody.rigidbody.velocity*0.5f;
			
			ShotExpl();
			
			ReduceEnergy(1);
		}
	}
	
	void ShotExpl(){
		
		Transform explosion_fx = (Transform)Instantiate(shot_expl, cannon_start.position, cannon_start.rotation);
		// Parenting the muzzle flash to Body makes it move with the tank.
		explosion_fx.parent = transform.FindChild("Body");
	}
	
	void ReduceEnergy(int val){
		
	}
	
	public void AddEnergy(){

	}

	/// <summary>
	/// With normal gravity, forward yaws the model to 90 and spins the wheels at +speed. With
	/// reversed gravity the _Floor variant is used, which sets yaw 270 and -speed, so the same
	/// control gives the opposite yaw and motor sign.
	/// </summary>
	public void MoveForward() { 
		moving = true;
		if(gravity_force<0.0f){
			MoveLeft_Ground();
		}else{
			MoveLeft_Floor();
		}
	}
		
	public void MoveBackward() {
		moving = true;
		if(gravity_force<0.0f){
			MoveRight_Ground();
		}else{
			MoveRight_Floor();
		}
	}

	void MoveLeft_Ground(){
		move_left = true;
		move_right = false;
		body.localEulerAngles = new Vector3(0,90,body.localEulerAngles.z);
		wheel_motor_speed_apply = wheel_motor_speed;
	}
	void MoveRight_Ground(){
		move_right = true;
		move_left = false;
		body.localEulerAngles = new Vector3(0,270,body.localEulerAngles.z);
		wheel_motor_speed_apply = -wheel_motor_speed;			
	}
	void MoveLeft_Floor(){
		move_right = true;
		move_left = false;
		body.localEulerAngles = new Vector3(0,270,body.localEulerAngles.z);
		wheel_motor_speed_apply = -wheel_motor_speed;			
	}
	void MoveRight_Floor(){
		move_left = true;
		move_right = false;
		body.localEulerAngles = new Vector3(0,90,body.localEulerAngles.z);
		wheel_motor_speed_apply = wheel_motor_speed;			
	}	
	
	/// <summary>
	/// Gives all four wheel hinges (rear and front, Dx and Sx) the same motor and a low 0.7 angular
	/// drag, and lowers body drag to 0.2. It also doubles and greys the chimney smoke and raises
	/// the engine pitch toward 2 at 3 per second.
	/// </summary>
	void Move() {
		if(moving){
			
			for(int i = 0;i < chimneys.Length;i++){
				chimneys[i].startSize = particles_start[i]*2;
				chimneys[i].startColor = new Color(0.75f,0.75f,0.75f,1f);
			}
			
			JointMotor wheel_motor = new JointMotor();
			wheel_motor.force = wheel_motor_force;
			wheel_motor.targetVelocity = wheel_motor_speed_apply;
			physBody.rigidbody.drag = 0.2f;

			Transform rear_wheels = physBody.FindChild("Wheel_Rear");
			Transform rear_right = rear_wheels.FindChild("Wheel_Rear_Dx");
			HingeJoint hinge = rear_right.GetComponent<HingeJoint>();
			hinge.motor = wheel_motor;
			hinge.useMotor=true;
			rear_right.rigidbody.angularDrag = 0.7f;

			Transform rear_left = rear_wheels.FindChild("Wheel_Rear_Sx");
			HingeJoint hinge2 = rear_left.GetComponent<HingeJoint>();
			hinge2.motor = wheel_motor;
			hinge2.useMotor=true;
			rear_left.rigidbody.angularDrag = 0.7f;
			
			Transform front_wheels = physBody.FindChild("Wheel_Front");
			Transform front_right = front_wheels.FindChild("Wheel_Front_Dx");
			HingeJoint f_hinge = front_right.GetComponent<HingeJoint>();
			f_hinge.motor = wheel_motor;
			f_hinge.useMotor=true;
			front_right.rigidbody.angularDrag = 0.7f;
			
			Transform front_left = front_wheels.FindChild("Wheel_Front_Sx");
			HingeJoint f_hinge2 = front_left.GetComponent<HingeJoint>();
			f_hinge2.motor = wheel_motor;
			f_hinge2.useMotor=true;
			front_left.rigidbody.angularDrag = 0.7f;

			if(body.audio.pitch<2.0f){
				body.audio.pitch+=Time.deltaTime*3.0f;	
			}

		}else{
			physBody.rigidbody.drag = 0.1f;
			
			Transform rear_wheels = physBody.FindChild("Wheel_Rear");
			Transform rear_right = rear_wheels.FindChild("Wheel_Rear_Dx");
			HingeJoint hinge = rear_right.GetComponent<HingeJoint>();
			hinge.useMotor=false;
			rear_right.rigidbody.angularDrag = 3.0f;
			
			Transform rear_left = rear_wheels.FindChild("Wheel_Rear_Sx");
			HingeJoint hinge2 = rear_left.GetComponent<HingeJoint>();
			hinge2.useMotor=false;
			rear_left.rigidbody.angularDrag = 3.0f;
			
			Transform front_wheels = physBody.FindChild("Wheel_Front");
			Transform front_right = front_wheels.FindChild("Wheel_Front_Dx");
			HingeJoint f_hinge = front_right.GetComponent<HingeJoint>();
			f_hinge.useMotor=false;
			front_right.rigidbody.angularDrag = 3.0f;
			
			Transform front_left = front_wheels.FindChild("Wheel_Front_Sx");
			HingeJoint f_hinge2 = front_left.GetComponent<HingeJoint>();
			f_hinge2.useMotor=false;
			front_left.rigidbody.angularDrag = 3.0f;
			
			if(body.audio.pitch>1.0f){
				body.audio.pitch-=Time.deltaTime*2.0f;	
			}
		}
	}
	
	/// <summary>
	/// Turns off every wheel motor, and the angular drag of 3 brakes the free wheels. Engine pitch
	/// falls toward 1 at 2 per second, and the smoke returns to the values cached in Start.
	/// </summary>
	void Stop() {
			
			Transform rear_wheels = physBody.FindChild("Wheel_Rear");
			Transform rear_right = rear_wheels.FindChild("Wheel_Rear_Dx");
			HingeJoint hinge = rear_right.GetComponent<HingeJoint>();
			hinge.useMotor=false;
			rear_right.rigidbody.angularDrag = 3.0f;
			
			Transform rear_left = rear_wheels.FindChild("Wheel_Rear_Sx");
			HingeJoint hinge2 = rear_left.GetComponent<HingeJoint>();
			hinge2.useMotor=false;
			rear_left.rigidbody.angularDrag = 3.0f;
			
			Transform front_wheels = physBody.FindChild("Wheel_Front");
			Transform front_right = front_wheels.FindChild("Wheel_Front_Dx");
			HingeJoint f_hinge = front_right.GetComponent<HingeJoint>();
			f_hinge.useMotor=false;
			front_right.rigidbody.angularDrag = 3.0f;
			
			Transform front_left = front_wheels.FindChild("Wheel_Front_Sx");
			HingeJoint f_hinge2 = front_left.GetComponent<HingeJoint>();
			f_hinge2.useMotor=false;
			front_left.rigidbody.angularDrag = 3.0f;
			
			if(body.audio.pitch>1.0f){
				body.audio.pitch-=Time.deltaTime*2.0f;	
			}
			
			for(int i = 0;i < chimneys.Length;i++){
				chimneys[i].startColor = particles_start_color[i];
				chimneys[i].startSize = particles_start[i];
			}
	}

	/// <summary>
	/// Clamps only the y component: 2.5 becomes 1, -3 becomes -1, and x and z are kept.
	/// </summary>
	void CheckVelocity(){
			if(transform.FindChild("Body").rigidbody.velocity.y>velocity_y_max){
				physBody.rigidbody.velocity = new Vector3(transform.FindChild("Body").rigidbody.velocity.x,velocity_y_max,transform.FindChild("Body").rigidbody.velocity.z);
			}else if(transform.FindChild("Body").rigidbody.velocity.y<-velocity_y_max){
				transform.FindChild("Body").rigidbody.velocity = new Vector3(transform.FindChild("Body").rigidbody.velocity.x,-velocity_y_max,transform.FindChild("Body").rigidbody.velocity.z);
			}
	}
		
	/// <summary>
	/// RotLeft applies a positive impulse torque about the model's local x axis, and RotRight
	/// applies the same torque negated.
	/// </summary>
	public void RotLeft() {
		rot_force_apply = rot_force;
		Apply_Rot();
	}
	
	public void RotRight() {
		rot_force_apply = -1 * rot_force;
		Apply_Rot();
	}
	
	void Apply_Rot() { 
		Debug.Log ("Rotate");
		body.rigidbody.angularDrag = 1.0f;
		body.rigidbody.AddRelativeTorque (rot_force_apply, 0, 0, ForceMode.Impulse);
	}
	
	public void Jump() {
		jump = true;
	}
	
	void Apply_Jump() {
		// The force opposes the gravity sign: with gravity at -9 it is +240 upward, and with
		// gravity reversed it pushes downward. It is applied once per frame during the push
		// window.
		body.rigidbody.AddForce(new Vector3(0,-jump_force*Mathf.Sign(gravity_force),0),ForceMode.Force);
	}
	
	/// <summary>
	/// With energy, this flips gravity, restarts the anti-gravity timer, clears the movement flags,
	/// shows or hides the ring and calls GravityReverse on every Player_SubObj_CS child. Without
	/// energy it only restores gravity if it is reversed; otherwise nothing happens.
	/// </summary>
	public void Gravity_Reverse() {
		if(energy_actual>0){
			rotated = false;
			move_left=false;
			move_right=false;
			g_inv = true;
			gravity_force*=-1.0f;
			anti_grav_timer = 0.0f;
			
			gravity_reverse = gravity_force>0.0f;
			if(gravityRing){
				if(gravity_force>0.0f){
					gravityRing.gameObject.SetActive(true);
					gravity_reverse = true;
				}else{
					gravityRing.gameObject.SetActive(false);
					gravity_reverse = false;
				}
			}
			
			Player_SubObj_CS[] objs = gameObject.GetComponentsInChildren<Player_SubObj_CS>();
			foreach(Player_SubObj_CS obj in objs){
				obj.GravityReverse();
			}
		}else if(energy_actual<=0 && gravity_force>0.0f){
			GravityRestore();
		}
	}
	
	/// <summary>
	/// This negates gravity rather than setting it negative, so it relies on being called only
	/// while gravity_force is positive, as both callers check.
	/// </summary>
	void GravityRestore(){
		gravity_force*=-1.0f;
		anti_grav_timer = 0.0f;
		rotated = false;
		move_left=false;
		move_right=false;
		
		g_inv = false;
		gravity_reverse = gravity_force>0.0f;
		if(gravityRing){
			if(gravity_force>0.0f){
				gravityRing.gameObject.SetActive(true);
				gravity_reverse = true;
			}else{
				gravityRing.gameObject.SetActive(false);
				gravity_reverse = false;
			}
		}
		Player_SubObj_CS[] objs = gameObject.GetComponentsInChildren<Player_SubObj_CS>();
		foreach(Player_SubObj_CS obj in objs){
			obj.GravityReverse();
		}
	}
	
	/// <summary>
	/// The cloud stays visible while damage is above zero, which lasts up to damage_timer_start
	/// seconds after the last hit.
	/// </summary>
	void CheckSkull(){
		if(damage>0.0f){
			Transform damage_cloud = body.FindChild ("Damage_Cloud");
			if(damage_cloud)damage_cloud.gameObject.SetActive(true);
		}else{
			Transform damage_cloud = body.FindChild ("Damage_Cloud");
			if(damage_cloud)damage_cloud.gameObject.SetActive(false);
		}
	}
	
	void SetSkull(){
		Transform damage_cloud = body.FindChild ("Damage_Cloud");
		if(damage_cloud)damage_cloud.gameObject.SetActive(true);
	}

	/// <summary>
	/// An active shield blocks all damage. Otherwise the hit is subtracted from the current heart
	/// and restarts the damage window; the loss of a heart is handled in the next Update.
	/// </summary>
	public void ApplyDamage(float rec_damage){
		if(tankShield_Active==false){
			if(heart_actual_life>0.0f)heart_actual_life-=rec_damage;
			damage_timer = damage_timer_start;
			damage+=rec_damage;
		}
	}
	
	public void ApplyExplosion(float power){
		ApplyDamage(power);
	}
	
	void SetHealth(int h_value){
		
	}

	/// <summary>
	/// Spawns the explosion at the body's x and y with z set to 0 and asks General_3D to restart.
	/// AudioList is detached first so it is not destroyed with the player.
	/// </summary>
	public void Death(){
		Vector3 newPosition = new Vector3 (body.position.x,body.position.y,0.0f);
		Transform expl_inst = (Transform)Instantiate (explosionPrefab, newPosition, Quaternion.identity);
		expl_inst.SendMessage("Explode",SendMessageOptions.DontRequireReceiver);
		
		GameObject manager = GameObject.Find("General_3D");
		manager.SendMessage("ToRestart",SendMessageOptions.DontRequireReceiver);
		
		audioList.transform.parent = null;
		Destroy(gameObject);
	}

	public void GetGem(){
		
	}
	
	/// <summary>
	/// Refills only the current heart, and only when it is below full, then sends its HUD icon
	/// "Life" at 1.0 and "Reload".
	/// </summary>
	public void AddLife(int life_rec){
		if(heart_actual_life<hearts_life){
			heart_actual_life = hearts_life;	
			GameObject actualHeart = GameObject.Find("Heart_"+hearts);
			actualHeart.SendMessage("Life",1.0f,SendMessageOptions.DontRequireReceiver);
			actualHeart.SendMessage("Reload",SendMessageOptions.DontRequireReceiver);

		}else{
		}	
	}
	
	/// <summary>
	/// Another shield pickup restarts the full 10-second duration; Update counts it down and hides
	/// the shield.
	/// </summary>
	public void AddShield(int shield_rec){
		tankShield.gameObject.SetActive(true);
		tankShield_Active=true;
		tankShield_timer = tankShield_duration;
	}
	
	public void AddCoin(int coin_rec){
		
	}
	
	/// <summary>
	/// Sets the model transform's position directly rather than moving it with physics.
	/// </summary>
	public void TransportTo(Vector3 new_pos){
		body.position = new_pos;
	}
	
	/// <summary>
	/// Leaves like Death but with no explosion and no restart message.
	/// </summary>
	public void Exit(){
		audioList.transform.parent = null;
		Destroy(gameObject);
	}	
}
