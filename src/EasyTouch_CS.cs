using UnityEngine;

public class EasyTouch_CS : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}

	void OnEnable()
	{
		EasyTouch.On_PinchIn += On_PinchIn;
		EasyTouch.On_PinchOut += On_PinchOut;
	}

	void OnDisable()
	{
		EasyTouch.On_PinchIn -= On_PinchIn;
		EasyTouch.On_PinchOut -= On_PinchOut;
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
