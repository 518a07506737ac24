/*
 * Alternates two world-space flash messages on this object every 3 seconds through ScoreFlash.
 * text_timer starts at 0, so text_2 shows on the first frame.
 */
using UnityEngine;

public class TutorialText_CS : MonoBehaviour {
	
	public string text  = "Follow The Signs";
	public string text_2  = "Find Exit";
	
	private float time_to_text  = 3f;
	private float text_timer ;
	
	private bool text_b ;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	text_timer -= Time.deltaTime ;
	if (text_timer <= 0){
		text_timer = time_to_text;
		ScoreFlashFollow3D  txt = transform.GetComponent<ScoreFlashFollow3D>();
		if (text_b) {
			text_b = false;
			ScoreFlash.Instance.PushWorld(txt, text);
		} else {
			text_b = true;
			ScoreFlash.Instance.PushWorld(txt, text_2);
		}
	}
	
	}
}
