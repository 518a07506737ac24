using UnityEngine;

/// <summary>
/// Button handler that sends the store panel back to the tank list through the linked buy-more
/// controller.
/// </summary>
public class TanksView_BackToTanks_CS : MonoBehaviour {
	
	public TanksView_BuyMore_CS tanksViewBuyMore;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick () {
		tanksViewBuyMore.Return();
	}
}
