/*
 * Copies the player's gold (xpCurrency) into a text label every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class moneyview : MonoBehaviour {
	
	public Text text;

	void Update() {
		text.text = GameManager.Instance.playerInfo.xpCurrency.ToString ();
	}

}
