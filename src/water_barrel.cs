/*
 * Water source that, when used, hides its mesh and collider, drops its tag and hides the player's
 * food button. After time seconds it comes back, tagged water.
 */
using UnityEngine;
using System.Collections;

public class water_barrel : MonoBehaviour {

	public bool global_water;

	public int time = 30;

	public bool enable = true;

	public void Use() {
		
		enable = false;
		StartCoroutine ("wait");

	}

	IEnumerator wait() {

		var mesh = GetComponent<MeshRenderer> ();
		var col = GetComponent<Collider> ();

		mesh.enabled = false;
		col.enabled = false;

		tag = "Untagged";
		FindObjectOfType<PlayerController> ().btnFood.SetActive (false);

		yield return new WaitForSeconds (time);

		mesh.enabled = true;
		col.enabled = true;

		tag = "water";

	}

}
