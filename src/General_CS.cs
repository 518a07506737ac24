/*
 * This is a scene-wide controller. After ToRestart, it reloads the current level four seconds
 * later. Escape pauses time and opens an Android exit dialog, and holding D deletes all
 * PlayerPrefs.
 */
using UnityEngine;

public class General_CS : MonoBehaviour {
	
	private bool to_restart;
	private float timer_to_restart = 4.0f;
	
	private bool exitT;
	
	// Use this for initialization
	void Start () {
	
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(to_restart)	{
			
			timer_to_restart -= Time.deltaTime;
			
			if(timer_to_restart<=0)	{
				
				Application.LoadLevel(Application.loadedLevel);
				
			}
			
		}
		
		// GetKey is true on every frame the key is held, so exitT stops more dialogs from opening
		// until a NO answer clears it.
		if(Input.GetKey(KeyCode.Escape) && !exitT)	{
			exitT = true;
			ExitTapped();
		}
		
		if(Input.GetKey(KeyCode.D))	{
			PlayerPrefs.DeleteAll();
		}
		
	}
	
	public void ToRestart()	{
		
		to_restart = true;
		
	}
	
	void ExitTapped()	{
	
		Time.timeScale = 0.00000001f;
		AndroidDialog _dialog = AndroidDialog.Create( "Exit!" , "Do you want to exit? Really?" );
		_dialog.addEventListener( "complete", OnDialogClose );
		
	}
	
	void OnDialogClose(CEvent e)
	{
		(e.dispatcher as AndroidDialog).removeEventListener( "complete", OnDialogClose);
		
		// Time is restored before the answer is checked, so it is back to normal for both results.
		Time.timeScale = 1.0f;
		
		switch((AndroidDialogResult)e.data) {
			case AndroidDialogResult.YES:
				Application.Quit();
				break;
			case AndroidDialogResult.NO:
				exitT = false;
				break;    		
		}
		
	}
	
}
