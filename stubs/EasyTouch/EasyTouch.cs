// Stand-in for EasyTouch: the host's touches are recognised as taps, swipes and pinches and reported through its static events.
using System;
using UnityEngine;

public class Gesture
{
	public Vector2 startPosition, position;
}

public static class EasyTouch
{
	// Beyond this distance in pixels a one-finger touch is a swipe, not a tap.
	const float SwipeDistance = 10f;

	public static event Action<Gesture> On_SimpleTap, On_SwipeEnd, On_TouchStart2Fingers, On_PinchIn, On_PinchOut, On_PinchEnd, On_Cancel2Fingers;

	static EasyTouch()
	{
		Host.Resetting += () => On_SimpleTap = On_SwipeEnd = On_TouchStart2Fingers = On_PinchIn = On_PinchOut = On_PinchEnd = On_Cancel2Fingers = null;
	}

	// One finger down at `from` and up at `to`.
	public static void Touch(Vector2 from, Vector2 to)
	{
		Gesture g = new Gesture { startPosition = from, position = to };
		Action<Gesture> e = (to - from).magnitude > SwipeDistance ? On_SwipeEnd : On_SimpleTap;
		if (e != null) e(g);
	}

	// Two fingers whose spread goes from one distance to another around the centre of the screen.
	public static void Pinch(float fromSpread, float toSpread)
	{
		Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
		Gesture g = new Gesture { startPosition = centre, position = centre };
		if (On_TouchStart2Fingers != null) On_TouchStart2Fingers(g);
		Action<Gesture> e = toSpread < fromSpread ? On_PinchIn : toSpread > fromSpread ? On_PinchOut : null;
		if (e != null) e(g);
		if (On_PinchEnd != null) On_PinchEnd(g);
	}
}
