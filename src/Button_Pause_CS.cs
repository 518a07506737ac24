/*
 * This drives the pause overlay as a two-way fade that Update runs only while check is set.
 * OnClick or SetPause(true) fades the background in, hides the score and turns the listed buttons
 * off, then shows the menu and nearly freezes time. SetPause(false) restores time and fades back
 * out, then turns the buttons and score back on. Each fade clears check when it finishes, so
 * Update stays idle between transitions.
 */
using UnityEngine;
using System.Collections;

public class Button_Pause_CS : MonoBehaviour {
	
	private bool is_down;
	
	public Transform pauseMenu;
	public Transform pauseBG_Obj;
	public UISprite pauseBG;
	
	public Transform[] buttons;
	
	private float bgAlpha;
	private float bgAlphaMax = 0.8f;
	private float fade_time = 4.0f;
	/// <summary>
	/// bg_col keeps its default 0, so the tint is black and only the alpha changes.
	/// </summary>
	private float bg_col;
	
	private bool pauseActive = false;
	private bool check = false;
	
	/// <summary>
	/// This is found once in Start and is then switched off and on around the pause.
	/// </summary>
	private GameObject score;
	
	
	// Use this for initialization
	void Start () {
		
		CheckPlatform();
		score = GameObject.Find("ScoreFlash");
		
	}
	
	// Update is called once per frame
	void Update () {
	
		if(check)	{
			
			if(pauseActive)	{
				
				// These activation calls repeat on every frame of the fade-in until the alpha
				// reaches its maximum.
				if(bgAlpha<bgAlphaMax)	{
					
					pauseBG_Obj.gameObject.SetActive(true);
					SetButtonsActive(false);
					
					score.SetActive(false);
					
					// With fade_time 4 the alpha rises 4 per second, so five 0.04 s frames add
					// 0.16 each and reach 0.8.
					bgAlpha += Time.deltaTime*fade_time;
					pauseBG.color = new Color(bg_col, bg_col, bg_col, bgAlpha);
					if(bgAlpha>=bgAlphaMax)	{
						
						// The value is clamped because the last step can overshoot 0.8.
						bgAlpha=bgAlphaMax;
						pauseBG.color = new Color(bg_col, bg_col, bg_col, bgAlpha);
						pauseMenu.gameObject.SetActive(true);
						pauseMenu.gameObject.SendMessage("Check", SendMessageOptions.DontRequireReceiver);
						
						// A near-zero scale makes scaled deltaTime almost nothing, so gameplay
						// that depends on it stalls while the menu is open.
						Time.timeScale = 0.00000001f;
						
						check = false;
						
					}
					
				}
				
			}else	{
				
				// Time is restored before fading out, because with the paused scale deltaTime
				// would stay tiny and the alpha would barely fall.
				Time.timeScale = 1.0f;
				
				if(bgAlpha>0)	{
					
					pauseMenu.gameObject.SetActive(false);
					
					bgAlpha -= Time.deltaTime*fade_time;
					pauseBG.color = new Color(bg_col, bg_col, bg_col, bgAlpha);
					if(bgAlpha<=0)	{
						
						bgAlpha=0.0f;
						pauseBG.color = new Color(bg_col, bg_col, bg_col, bgAlpha);
						SetButtonsActive(true);
						score.SetActive(true);
						
						pauseBG_Obj.gameObject.SetActive(false);
						
						check = false;
						
					}
					
				}
				
			}
			
		}
		
		
	}
	
	void SetButtonsActive(bool val)	{
		
		for(int i=0; i<buttons.Length;i++)	{
			// Null entries are skipped, and DontRequireReceiver leaves buttons that have no
			// SetIsActive untouched.
			if(buttons[i])	{
				buttons[i].gameObject.SendMessage("SetIsActive", val, SendMessageOptions.DontRequireReceiver);
			}
			
		}
		
	}
	
	void CheckPlatform()	{
		
	}
	
	/// <summary>
	/// This logs the real time between 100 successive frames. realtimeSinceStartup ignores
	/// timeScale, so it still measures frame timing while the game is paused.
	/// </summary>
	IEnumerator DoSomething() {
		Debug.Log("Test A");
		
		int testCounter = 0;
		float a_timer = Time.realtimeSinceStartup;
       
		while(testCounter<100) {
			testCounter++;
			
			float diff = Time.realtimeSinceStartup - a_timer;
			a_timer = Time.realtimeSinceStartup;
			
			Debug.Log(""+testCounter+"  "+diff);
			
			yield return null;
		 }
	}
	
	
	void NewTimer() {
		StartCoroutine(DoSomething());
	}
	
	
	void OnClick()	{
		
		pauseActive = true;
		check = true;
		
	}
	
	/// <summary>
	/// The Resume button calls this through SendMessage, and the value picks the fade direction for
	/// the next Update.
	/// </summary>
	public void SetPause(bool val)	{
		
		pauseActive = val;
		check = true;
		
	}
	
}
