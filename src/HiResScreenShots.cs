/*
 * Pressing K saves a screenshot under the first screenshotN.png name not already on disk, counting
 * up from the last number used.
 */
using UnityEngine;

public class HiResScreenShots : MonoBehaviour {
	private int screenshotCount;
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.K))
		{
			string realScreenshotName;
			do 
			{
				screenshotCount++;
				realScreenshotName = "screenshot"+screenshotCount+".png";	
			}while(System.IO.File.Exists(realScreenshotName));
			Application.CaptureScreenshot(realScreenshotName); 
		}
	}
}
