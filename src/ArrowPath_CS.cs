/*
 * Fades every child renderer of this object in from transparent to opaque when it starts, starts
 * fading it out once it enters a trigger named Point_Fade, and destroys it on entering one named
 * Point_End.
 */
using UnityEngine;

public class ArrowPath_CS : MonoBehaviour {
	
	private bool fade = false;
	private float alpha_step = 0f;
	private float alpha_time = 0.8f;
	
	private bool fade_start = true;
	
	private Renderer[] renderers;
	
	private float fade_normal_val = 1f;
	private float alpha_val = 0f;
	private float alpha_in_step = 0f;
	private float alpha_in_time = 1.3f;
	
	// Use this for initialization
	void Start () {
		renderers = gameObject.GetComponentsInChildren<Renderer>();
		// Both rates are alpha per second: 1 / 0.8 = 1.25 for the fade-out and 1 / 1.3 ≈ 0.77 for
		// the fade-in, so the fade-in lasts about 1.3 seconds.
		alpha_step = fade_normal_val / alpha_time;
		alpha_in_step = fade_normal_val / alpha_in_time;
	}
	
	// Update is called once per frame
	void Update () {
		if (fade_start) {
			// alpha advances once a frame and every renderer gets the same value.
			alpha_val += alpha_in_step * Time.deltaTime;
			// Clamping at full alpha ends the fade-in, but the colour is still written this frame,
			// so every renderer finishes at exactly 1.
			if (alpha_val >= fade_normal_val) {
				alpha_val = fade_normal_val;
				fade_start = false;
			}
			for (int i=0; i<renderers.Length; i++) {
				renderers[i].material.color = new Color(1, 1, 1, alpha_val);
			}
		}
		if (fade) {
			alpha_val -= alpha_step * Time.deltaTime;
			for (int i=0; i<renderers.Length; i++) {
				renderers[i].material.color = new Color(1, 1, 1, alpha_val);
			}
		}
	}
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "Point_End") {
			Destroy(gameObject);
		} else if (other.gameObject.name == "Point_Fade") {
			fade = true;
		}
	}
}
