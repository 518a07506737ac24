using UnityEngine;

/// <summary>
/// Forwards the click to the carousel to show the previous tank.
/// </summary>
public class TanksView_TanksLeftButton : MonoBehaviour {
	
	public TanksView_Tanks tanksManager;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnClick () {
		tanksManager.ToLeft();
	}
}
