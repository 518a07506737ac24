/*
 * Plays a one-time intro of three strips after StartStrips is called. It eases the home title,
 * menu and robot toward fixed targets, then, on one timer, grows each strip and eases it back to
 * its placed position in turn. After that it reveals a play button, and seven seconds later it
 * saves default choices and loads "Load_Scene". Start records the strip positions, shrinks the
 * strips and button to zero and works out the absolute start time of each step. Each step is a
 * per-frame Mathf.SmoothDamp call with its own velocity fields, and saving "strips_played" makes
 * Start destroy this object on later runs.
 */
using UnityEngine;

public class Strip_CS : MonoBehaviour {
	
	public Transform title;
	public Transform menu;
	public Transform robot;
	public Transform pz3d;
	public Transform play_button;
	public Transform strip_1;
	public Transform strip_2;
	public Transform strip_3;
	
	private Vector3 pos_strip_1;
	private Vector3 pos_strip_2;
	private Vector3 pos_strip_3;

	/// <summary>
	/// Only StartStrips sets this, and Update does nothing until then.
	/// </summary>
	private bool strips;
	
	/// <summary>
	/// Seconds since StartStrips, compared with the absolute schedule that Start computes.
	/// </summary>
	private float timer_1;
	
	/// <summary>
	/// Each *_vel_* field holds the velocity SmoothDamp carries between frames for one axis of one
	/// motion, so no two motions may share a field.
	/// </summary>
	private float title_vel_y;
	
	private float menu_vel_x = 0;
	private float menu_vel_y = 0;
	private float menu_smooth_time = 0.5F;
	
	private float robot_vel_x = 0;
	private float robot_vel_y = 0;
	private float robot_smooth_time = 0.5F;
	
	private float strip_1_vel_zoom_x;
	private float strip_1_vel_zoom_y;
	private float strip_1_zoom_smooth_time = 0.5F;
	
	private float strip_1_vel_back_x;
	private float strip_1_vel_back_y;
	private float strip_1_back_smooth_time = 0.5F;
	
	private float strip_2_vel_zoom_x;
	private float strip_2_vel_zoom_y;
	private float strip_2_zoom_smooth_time = 0.5F;
	
	private float strip_2_vel_back_x;
	private float strip_2_vel_back_y;
	private float strip_2_back_smooth_time = 0.5F;
	
	private float strip_3_vel_zoom_x;
	private float strip_3_vel_zoom_y;
	private float strip_3_zoom_smooth_time = 0.5F;
	
	private float strip_3_vel_back_x;
	private float strip_3_vel_back_y;
	private float strip_3_back_smooth_time = 0.5F;
	
	private float play_button_vel_x = 0;
	private float play_button_vel_y = 0;
	private float play_button_smooth_time = 0.5F;

	private float title_smooth_time = 0.5F;
	
	// time variables
	private float time_strip_1_to_zoom;
	/// <summary>
	/// All step times are absolute seconds from StartStrips, not gaps between steps.
	/// </summary>
	private float time_strip_1_to_back;
	private float time_strip_2_to_zoom;
	private float time_strip_2_to_back;
	private float time_strip_3_to_zoom;
	private float time_strip_3_to_back;
	private float time_to_exit;
	private float time_to_auto_exit;

	// Use this for initialization
	void Start () {
		int strips_played = PlayerPrefs.GetInt("strips_played");
		// Destroy takes effect only after this frame, so the rest of Start still runs once.
		if (strips_played > 0) {
			Destroy(gameObject);
		}
		// These are recorded before SetStart moves the strips to the origin, so the Back steps can
		// ease them back to where they were placed.
		pos_strip_1 = strip_1.localPosition;
		pos_strip_2 = strip_2.localPosition;
		pos_strip_3 = strip_3.localPosition;
		
		// Zero scale hides the strips until their zoom steps grow them to 0.5.
		strip_1.localScale = new Vector3(0,0,1);
		strip_2.localScale = new Vector3(0,0,1);
		strip_3.localScale = new Vector3(0,0,1);
		play_button.localScale = new Vector3(0,0,1);
		play_button.gameObject.SetActive(false);
		
		float first_zoom_delay = 1;
		float zoom_time = 1.5f;
		float back_time = 1.5f;
		float play_button_delay = 2;
		
		// With these values, strip 1 zooms at 1 s and moves back at 2.5 s, strip 2 at 4 s and 5.5
		// s, and strip 3 at 7 s and 8.5 s. The play button appears at 10.5 s and the scene loads
		// on its own at 17.5 s.
		time_strip_1_to_zoom = first_zoom_delay;
		time_strip_1_to_back = time_strip_1_to_zoom + zoom_time;
		time_strip_2_to_zoom = time_strip_1_to_back + back_time;
		time_strip_2_to_back = time_strip_2_to_zoom + zoom_time;
		time_strip_3_to_zoom = time_strip_2_to_back + back_time;
		time_strip_3_to_back = time_strip_3_to_zoom + zoom_time;
		time_to_exit = time_strip_3_to_back + play_button_delay;
		time_to_auto_exit = time_to_exit + 7;
	}
	
	// Update is called once per frame
	void Update () {
		// RemoveHome runs on every frame of the intro, so the home elements keep easing toward
		// their targets throughout.
		if (strips) {
			// do zoom
			RemoveHome();
			
			float back_time = 1.5f;
			float zoom_time = 1.5f;
			
			timer_1 += Time.deltaTime;
			
			// The checks are independent ifs, not an else-if chain. After 2.5 s, strip 1's zoom
			// and back steps both run each frame, the zoom holding scale at 0.5 while the back
			// step moves the strip.
			if (timer_1 >= time_strip_1_to_zoom) {
				Strip_1_ZoomIn();
			}
			if (timer_1 >= time_strip_1_to_back) {
				Strip_1_Back();				
			}
			
			if (timer_1 >= time_strip_2_to_zoom) {
				Strip_2_ZoomIn();
			}
			if (timer_1 >= time_strip_2_to_back) {
				Strip_2_Back();				
			}
			
			if (timer_1 >= time_strip_3_to_zoom) {
				Strip_3_ZoomIn();
			}
			if (timer_1 >= time_strip_3_to_back) {
				Strip_3_Back();				
			}
			
			if (timer_1 >= time_to_exit) {
				play_button.gameObject.SetActive(true);
				PlayButton_ZoomIn();
			}
			
			// These are the same writes and scene load as the play button's OnClick, so waiting
			// and clicking end the intro the same way. "Level_"+1+"_"+1 concatenates to
			// "Level_1_1".
			if (timer_1 >= time_to_auto_exit) {
				PlayerPrefs.SetInt("strips_played", 1);
				PlayerPrefs.SetInt("tank_selected", 1);
				PlayerPrefs.SetString("loading_scene","Level_"+1+"_"+1);
				PlayerPrefs.SetString("level_selected","Level_"+1+"_"+1);
				PlayerPrefs.Save();
				Application.LoadLevel("Load_Scene");
			}
		}
	}

	private void Strip_1_ZoomIn() {
		// SmoothDamp eases the scale from 0 toward 0.5 over about half a second, updating the
		// velocity field it is passed by ref.
		float tmpZoomVelocity_x = Mathf.SmoothDamp(strip_1.localScale.x, 0.5f, ref strip_1_vel_zoom_x, strip_1_zoom_smooth_time);
		float tmpZoomVelocity_y = Mathf.SmoothDamp(strip_1.localScale.y, 0.5f, ref strip_1_vel_zoom_y, strip_1_zoom_smooth_time);
        strip_1.localScale = new Vector3(tmpZoomVelocity_x, tmpZoomVelocity_y, strip_1.localScale.x);
	}
	
	private void Strip_1_Back() {
		// Eases the strip from the origin, where SetStart put it, back to the position recorded in
		// Start, keeping its original z.
		float tmpBackVelocity_y = Mathf.SmoothDamp(strip_1.localPosition.y, pos_strip_1.y, ref strip_1_vel_back_y, strip_1_back_smooth_time);
		float tmpBackVelocity_x = Mathf.SmoothDamp(strip_1.localPosition.x, pos_strip_1.x, ref strip_1_vel_back_x, strip_1_back_smooth_time);
        strip_1.localPosition = new Vector3(tmpBackVelocity_x, tmpBackVelocity_y, pos_strip_1.z);
	}
	
	private void Strip_2_ZoomIn() {
		float tmpZoomVelocity_x = Mathf.SmoothDamp(strip_2.localScale.x, 0.5f, ref strip_2_vel_zoom_x, strip_2_zoom_smooth_time);
		float tmpZoomVelocity_y = Mathf.SmoothDamp(strip_2.localScale.y, 0.5f, ref strip_2_vel_zoom_y, strip_2_zoom_smooth_time);
        strip_2.localScale = new Vector3(tmpZoomVelocity_x, tmpZoomVelocity_y, strip_2.localScale.x);
	}
	
	private void Strip_2_Back() {
		float tmpBackVelocity_y = Mathf.SmoothDamp(strip_2.localPosition.y, pos_strip_2.y, ref strip_2_vel_back_y, strip_2_back_smooth_time);
		float tmpBackVelocity_x = Mathf.SmoothDamp(strip_2.localPosition.x, pos_strip_2.x, ref strip_2_vel_back_x, strip_2_back_smooth_time);
        strip_2.localPosition = new Vector3(tmpBackVelocity_x, tmpBackVelocity_y, pos_strip_2.z);
	}
	
	private void Strip_3_ZoomIn() {
		float tmpZoomVelocity_x = Mathf.SmoothDamp(strip_3.localScale.x, 0.5f, ref strip_3_vel_zoom_x, strip_3_zoom_smooth_time);
		float tmpZoomVelocity_y = Mathf.SmoothDamp(strip_3.localScale.y, 0.5f, ref strip_3_vel_zoom_y, strip_3_zoom_smooth_time);
        strip_3.localScale = new Vector3(tmpZoomVelocity_x, tmpZoomVelocity_y, strip_3.localScale.x);
	}
	
	private void Strip_3_Back() {
		float tmpBackVelocity_y = Mathf.SmoothDamp(strip_3.localPosition.y, pos_strip_3.y, ref strip_3_vel_back_y, strip_3_back_smooth_time);
		float tmpBackVelocity_x = Mathf.SmoothDamp(strip_3.localPosition.x, pos_strip_3.x, ref strip_3_vel_back_x, strip_3_back_smooth_time);
        strip_3.localPosition = new Vector3(tmpBackVelocity_x, tmpBackVelocity_y, pos_strip_3.z);
	}
	
	private void PlayButton_ZoomIn() {
		// Grows the play button from zero to full scale 1 on both axes.
		float tmpZoomVelocity_y = Mathf.SmoothDamp(play_button.localScale.y, 1f, ref play_button_vel_y, play_button_smooth_time);
		float tmpZoomVelocity_x = Mathf.SmoothDamp(play_button.localScale.x, 1f, ref play_button_vel_x, play_button_smooth_time);
        play_button.localScale = new Vector3(tmpZoomVelocity_x, tmpZoomVelocity_y, 1);
	}
	
	/// <summary>
	/// Moves all three strips and this object to the local origin, where the zooms start, and hides
	/// pz3d when it is assigned.
	/// </summary>
	private void SetStart() {
		strip_1.localPosition = new Vector3(0,0,0);
		strip_2.localPosition = new Vector3(0,0,0);
		strip_3.localPosition = new Vector3(0,0,0);
		transform.localPosition = new Vector3(0,0,0);
		if (pz3d) {
			pz3d.gameObject.SetActive(false);
		}
	}
	
	private void RemoveHome() {
		// Local targets: the title goes up to y 600, the menu to (-1100, -700) and the robot to
		// (700, -500).
		float tmpFrameVelocity_y = Mathf.SmoothDamp(title.localPosition.y, 600, ref title_vel_y, title_smooth_time);
		title.localPosition = new Vector3(title.localPosition.x, tmpFrameVelocity_y, title.localPosition.z);
		
		float tmpFrameVelocity_m_y = Mathf.SmoothDamp(menu.localPosition.y, -700, ref menu_vel_y, menu_smooth_time);
		float tmpFrameVelocity_m_x = Mathf.SmoothDamp(menu.localPosition.x, -1100, ref menu_vel_x, menu_smooth_time);
        menu.localPosition = new Vector3(tmpFrameVelocity_m_x, tmpFrameVelocity_m_y, menu.localPosition.z);
		
		float tmpFrameVelocity_r_y = Mathf.SmoothDamp(robot.localPosition.y, -500, ref robot_vel_y, robot_smooth_time);
		float tmpFrameVelocity_r_x = Mathf.SmoothDamp(robot.localPosition.x, 700, ref robot_vel_x, robot_smooth_time);
        robot.localPosition = new Vector3(tmpFrameVelocity_r_x, tmpFrameVelocity_r_y, robot.localPosition.z);
	}
	
	/// <summary>
	/// SetStart must run before strips is set, so the Back steps start from the origin.
	/// </summary>
	public void StartStrips() {
		SetStart();
		strips = true;
	}
}
