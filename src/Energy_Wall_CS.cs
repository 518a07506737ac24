using UnityEngine;

/// <summary>
/// Holds no logic; Consolle_CS removes walls by the child name Energy_Wall.
/// </summary>
public class Energy_Wall_CS : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	
}
