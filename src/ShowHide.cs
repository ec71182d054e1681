/*
 * Every frame, keeps two buttons visible exactly while at least one of the menu objects is active;
 * with an empty menu array both buttons stay hidden.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {

	//Menu Objects
	public GameObject[] menu;

	//Buttons
	public GameObject btn1;
	public GameObject btn2;

	private bool b;
	private int i;

	void Update () {

		b = false;
		foreach (GameObject m in menu) {
			if (m.activeSelf) {
				b = true;
			}
		}

		if (b) {
			if (!btn1.activeSelf) {
				btn1.SetActive(true);
			}
			if (!btn2.activeSelf) {
				btn2.SetActive(true);
			}
		} else {
			if (btn1.activeSelf) {
				btn1.SetActive(false);
			}
			if (btn2.activeSelf) {
				btn2.SetActive(false);
			}
		}
	}
}
