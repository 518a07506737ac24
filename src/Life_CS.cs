/*
 * Shows lost life as redBar's x scale; SetLife(75) gives 1 - 0.75 = 0.25.
 */
using UnityEngine;

public class Life_CS : MonoBehaviour {
	
	public Transform redBar;
	
	void Start () {
		redBar.localScale = new Vector3(0.0f, 1.0f, 1.0f);
	}
	
	void Update () {
	}
	
	public void SetLife(float life_value) {
		float value = life_value * 0.01f;
		value = 1.0f - value;
		redBar.localScale = new Vector3(value, 1.0f, 1.0f);
	}
	
}
