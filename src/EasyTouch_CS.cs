using UnityEngine;

public class EasyTouch_CS : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void On_PinchIn(Gesture gesture)
	{
		Debug.Log ("In");
	}

	void On_PinchOut(Gesture gesture)
	{
		Debug.Log ("Out");
	}
}
