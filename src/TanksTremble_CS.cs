using UnityEngine;

public class TanksTremble_CS : MonoBehaviour {
		
	private Vector3 startPos;
	private float step = 2;
	
	// Use this for initialization
	void Start () {
		startPos = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		// Every frame, x and z move by the same random offset within ±2 of the start, so the tank
		// shakes diagonally.
		float rand = Random.Range(-step, step);
		transform.localPosition = new Vector3(	startPos.x+rand,
												startPos.y,
												startPos.z+rand);
	}
}
