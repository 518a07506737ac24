/*
 * Turns EasyTouch gestures into gravity changes on the Runner_Player found on the "Player" object.
 * A tap toggles gravity and a swipe picks its direction. Handlers are subscribed on enable and
 * removed on disable or destroy, and they use runnerPlayer, which is only set in Start.
 */
using UnityEngine;

public class EasyTouch_Runner : MonoBehaviour {

	void OnEnable () {
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
		EasyTouch.On_SimpleTap += On_SimpleTap;
	}
	
	private Runner_Player runnerPlayer;
	
	void On_SimpleTap(Gesture gesture)
	{	
		runnerPlayer.ChangeGravity();
	}
	
	void On_SwipeEnd(Gesture gesture)
	{
		// Start minus end height: a negative value means the finger moved up. For example, 100 to
		// 300 gives -200 and GravityUp. Zero counts as down.
		float swipeVertical = gesture.startPosition.y - gesture.position.y;
		if (swipeVertical < 0) {
			runnerPlayer.GravityUp();
		} else {
			runnerPlayer.GravityDown();
		}
	}
	
	void OnDisable () {
		UnsubscribeEvent();
	}
	
	void OnDestroy(){
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent(){
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
		EasyTouch.On_SimpleTap -= On_SimpleTap;
	}

	// Use this for initialization
	void Start () {
		GameObject go = GameObject.Find ("Player");
		runnerPlayer = go.GetComponent<Runner_Player>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
