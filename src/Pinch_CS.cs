/*
 * Turns EasyTouch pinch gestures into zoom messages for the object named Player. Pinch-in and
 * pinch-out events each set one of two exclusive flags. At pinch end, the last flag set picks
 * ZoomIn or ZoomOut, and then both flags are cleared. SetATouch and RemoveATouch keep a touch
 * count, and any nonzero count stops pinch end from zooming.
 */
using UnityEngine;

public class Pinch_CS : MonoBehaviour
{
	TextMesh		textMesh;
	
	bool			pinchIn_Flag=false;
	
	bool			pinchOut_Flag=false;
	
	int				touches = 0;
	
    GameObject		pinchCube;

	void OnEnable()
	{
		EasyTouch.On_TouchStart2Fingers+=On_TouchStart2Fingers;
		EasyTouch.On_PinchIn+=On_PinchIn;
		EasyTouch.On_PinchOut+=On_PinchOut;
		EasyTouch.On_PinchEnd+=On_PinchEnd;
		EasyTouch.On_Cancel2Fingers += On_Cancel2Fingers;
	}

	void OnDisable()
	{
		UnsubscribeEvent();	
	}

	void OnDestroy()
	{
		UnsubscribeEvent();
	}

	/// <summary>
	/// This runs on both disable and destroy, which does no harm because removing a handler that is
	/// not attached leaves a C# event unchanged.
	/// </summary>
	void UnsubscribeEvent()
	{
		EasyTouch.On_TouchStart2Fingers-=On_TouchStart2Fingers;
		EasyTouch.On_PinchIn-=On_PinchIn;
		EasyTouch.On_PinchOut-=On_PinchOut;
		EasyTouch.On_PinchEnd-=On_PinchEnd;
		EasyTouch.On_Cancel2Fingers -= On_Cancel2Fingers;
	}
	
	void Start () {
	}

	void On_TouchStart2Fingers(Gesture gesture){
	}
	
	void On_PinchIn (Gesture gesture){
		PinchIn_Event();
	}
	
	void On_PinchOut (Gesture gesture){
		PinchOut_Event();
	}
	
	void On_PinchEnd (Gesture gesture){
		PinchEnd_Event(gesture);
	}
	
	void On_Cancel2Fingers(Gesture gesture){
	}
	
    void PinchIn_Event()
    {
        pinchOut_Flag = false;
        pinchIn_Flag = true;
    }
    
    void PinchOut_Event()
    {
        
        pinchOut_Flag = true;
        pinchIn_Flag = false;
    }
    
    void PinchEnd_Event(Gesture gesture)
    {
		if( 0 == touches )
		{
	float width = 400f;
	float y = (float)Screen.height * (0.5f) + width * 0.5f;
	float x = (float)Screen.width * (0.5f) - width * 0.5f;
	float width2 = 400f;
	Rect rect = new Rect(x, y, width2, width2);
	Debug.Log("Inside");
        // A pinch out sends ZoomIn and a pinch in sends ZoomOut.
        if (pinchOut_Flag == true)
        {
			Debug.Log("End In");
			{
			GameObject player_object = GameObject.Find("Player");
			player_object.SendMessage("ZoomIn", SendMessageOptions.DontRequireReceiver);
			}
        }
        else if (pinchIn_Flag == true)
        {

			Debug.Log("End Out");
			{
			GameObject player_object = GameObject.Find("Player");
			player_object.SendMessage("ZoomOut", SendMessageOptions.DontRequireReceiver);
			}
        }
		}

        // Both flags are cleared even when zooming was blocked, so the next pinch starts fresh.
        pinchOut_Flag = false;
        pinchIn_Flag = false;
    }

	public void SetATouch()
	{
		touches++;
	}

	public void RemoveATouch()
	{
		touches--;
		// The count is held at zero so extra removals cannot leave it negative, which would also
		// block zooming.
		if( touches < 0 )
		{
			touches = 0;
		}
	}
}
