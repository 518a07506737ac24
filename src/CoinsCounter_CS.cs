/*
 * Shows how many coins remain under the Coins object. Start sets the first value, and each GetCoin
 * call, given the count from before a pickup, updates it.
 */
using UnityEngine;

public class CoinsCounter_CS : MonoBehaviour {

	public UILabel text;
	public AudioClip hit_sound;
	public Transform coinGetPrefab;

	private GameObject coins;
	private bool exist = true;

	// Use this for initialization
	void Start () {
		coins = GameObject.Find("Coins");
		int children = coins.transform.childCount;
		text.text = "" + children;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	private void AllCoinsEffect()
	{
		Transform feedback = (Transform)Instantiate(coinGetPrefab, transform.position, Quaternion.identity);
		feedback.gameObject.SetActive(true);
	}

	public void GetCoin (int children)
	{
		// Subtracts the coin being collected: 3 before pickup shows 2, while 1 removes the label's
		// parent and plays the all-coins effect.
		children--;
		if (children <= 0)
		{
			text.text = "";
			Destroy(text.transform.parent.gameObject);
			AllCoinsEffect();
		}
		else
		{
			text.text = "" + children;
		}
	}

}
