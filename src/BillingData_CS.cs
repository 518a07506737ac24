/*
 * Adds bought coins to the saved "coins" total and saves at once.
 */
using UnityEngine;

public class BillingData_CS : MonoBehaviour {
	
	public static void AddCoins(int coins_rec) {
		int coins = PlayerPrefs.GetInt("coins");
		coins += coins_rec;
		PlayerPrefs.SetInt("coins", coins);
		PlayerPrefs.Save();
	}
}
