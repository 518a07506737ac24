using UnityEngine;

/// <summary>
/// Marker component that Master_Runner uses to find objects to move.
/// </summary>
public class Runner_Obj : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
