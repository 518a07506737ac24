/*
 * Swaps the sibling UISprite between the full and the empty sprite name.
 */
using UnityEngine;

public class Battery_CS : MonoBehaviour {
	
	public string sprite_full = "Battery_Full";
	public string sprite_empty = "Battery_Empty";
	
	public void SetFull()	{
		
		GetComponent<UISprite>().spriteName = sprite_full;
		
	}
	
	public void SetEmpty()	{
		
		GetComponent<UISprite>().spriteName = sprite_empty;
		
	}
	
}
