/*
 * This marks a level exit and pushes an EXIT label above itself every three seconds. When a
 * Player-tagged collider enters, it shows the part object and sends that player Exit with
 * next_level.
 */
using UnityEngine;

public class Exit_CS : MonoBehaviour {
	
	private float time_to_text = 3.0f;
	private float text_timer;
	
	public string next_level;
	
	public Transform part;
	
	// Use this for initialization
	void Start () {
	
		text_timer = time_to_text;
		// The part object stays hidden until the player reaches the exit.
		part.gameObject.SetActive(false);
		
	}
	
	// Update is called once per frame
	void Update () {
	
		text_timer -= Time.deltaTime;
		if(text_timer<=0)	{
			
			// The timer resets before the push, so the label repeats at a steady three-second
			// interval.
			text_timer = time_to_text;
			ScoreFlashFollow3D _scoreFollow = transform.GetComponent<ScoreFlashFollow3D>();
			ScoreFlash.Instance.PushWorld(_scoreFollow, "EXIT");
			
		}
		
	}
	
	void OnTriggerEnter(Collider other) {
        
		if(other.gameObject.CompareTag("Player"))	{

			part.gameObject.SetActive(true);
			other.gameObject.SendMessage("Exit", next_level, SendMessageOptions.DontRequireReceiver);
			
		}
		
	}
	
}
