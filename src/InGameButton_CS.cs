/*
 * Turns a held on-screen button into messages to the object named Player. A call starting with
 * Move is sent every frame while held. Any other call is sent once per press, and only after the
 * reload time set by SetReloadTimer has run out.
 */
using UnityEngine;

public class InGameButton_CS : MonoBehaviour
{
	public string			player_call = "Fire_1";
	float					reload_time = 0f;
	float					reload_timer = 0f;
	bool					is_pressed;
	bool					is_active = true;
	bool					called;

	void Update ()
	{
		// The timer counts down every frame, pressed or not.
		reload_timer -= Time.deltaTime;
		if( is_pressed && is_active )
		{
			GameObject player = GameObject.Find("Player");
			if( null == player )
			{
				return;
			}
			// Moves are sent every frame while held; any other call once a press, after its reload.
			if( player_call.StartsWith("Move") )
			{
				player.SendMessage(player_call, SendMessageOptions.DontRequireReceiver);
			}
			else if( !called && reload_timer <= 0f )
			{
				called = true;
				reload_timer = reload_time;
				player.SendMessage(player_call, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	void OnPress( bool isDown )
	{
		// Pressing an inactive button leaves it unpressed, and any press or release clears called
		// so the next press can fire again.
		is_pressed = isDown && is_active;
		called = false;
	}

	public void SetReloadTimer( float time )
	{
		reload_time = time;
	}

	public void SetIsActive( bool val )
	{
		is_active = val;
		if( !val )
		{
			is_pressed = false;
		}
	}

	/// <summary>
	/// The button stays disabled until SetIsActive(true) or Tutorial_2_Active.
	/// </summary>
	public void SetIsDown()
	{
		is_pressed = false;
		is_active = false;
	}

	public void Jumping()
	{
		if( animation )
		{
			animation.Play();
		}
	}

	public void Tutorial_2_Active()
	{
		is_active = true;
		Jumping();
	}
}
