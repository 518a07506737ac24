/*
 * On click, moves the tank carousel one slot right through ToRight.
 */
using UnityEngine;

public class TanksView_TanksRightButton : MonoBehaviour {
	
	public TanksView_Tanks tanksManager;
	
	// Use this for initialization
	void Start () {
	}
	
	void OnClick () {
		tanksManager.ToRight();
	}
}
