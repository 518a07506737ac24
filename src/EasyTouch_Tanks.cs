/*
 * Turns horizontal swipes into tank-selection moves, listening to the swipe-end event while
 * enabled.
 */
using UnityEngine;

public class EasyTouch_Tanks : MonoBehaviour {

	public TanksView_Tanks tanksManager;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable()
	{
		EasyTouch.On_SwipeEnd += On_SwipeEnd;
	}

	void On_SwipeEnd(Gesture gesture)
	{
		float dis = gesture.startPosition.x - gesture.position.x;
		// More than 60 units of travel is needed: a swipe ending left of its start calls ToRight,
		// one ending right calls ToLeft, and shorter ones do nothing.
		if (dis > 60)
		{	
			tanksManager.ToRight();
		}
		else if (dis < -60)
		{
			tanksManager.ToLeft();
		}
	}
	
	void OnDisable()
	{
		UnsubscribeEvent();
	}
	
	void OnDestroy()
	{
		UnsubscribeEvent();
	}
	
	
	void UnsubscribeEvent()
	{
		EasyTouch.On_SwipeEnd -= On_SwipeEnd;
	}
}
