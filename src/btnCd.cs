/*
 * Cooldown overlay on a button. SetTimer starts a countdown during which the parent Button is
 * disabled and the fill shrinks; afterwards the button is enabled only while the player's energy
 * and water meet the energy and water costs.
 */
using UnityEngine;
using UnityEngine.UI;

public class btnCd : MonoBehaviour {

	public float timer, startTimer;
	public int water, energy;
	public PlayerController pl;
	// Use this for initialization
	void Start () {
		pl=GameObject.Find("GameManager").GetComponent<PlayerController>();

	}

	
	// Update is called once per frame
	void Update () {

		if(timer>0){
			GetComponent<Image>().enabled=true;

			timer-=Time.deltaTime;
			transform.parent.GetComponent<Button>().interactable=false;



		}else{
			
			if(pl.energyCurrent>=energy && pl.waterCurrent>=water){
				transform.parent.GetComponent<Button>().interactable=true;
			}else{
				transform.parent.GetComponent<Button>().interactable=false;
			}
		}
		// The fill is remaining time over total time, so SetTimer(4) followed by 1 second gives
		// 0.75. Once timer drops below 0, the Image clamps fillAmount to 0.
		GetComponent<Image> ().fillAmount = timer / startTimer;



	}

	public void SetTimer(int xTime)
	{
		startTimer = xTime;
		timer=startTimer;
	}

	
}
