/*
 * Keeps the last tagged, non-ally, non-neutral object in the player's trigger for PlayerController
 * to eat, drink or attack.
 */
using UnityEngine;

public class PlayerTriggerCollider : MonoBehaviour 
{
	public string coltag;
	public GameObject colobj;
	public float freezet;
	public float d;

	void OnTriggerStay(Collider col)
	{
		if (col.gameObject != null && col.gameObject.layer != 12 && !col.CompareTag("ally") && !col.CompareTag("neutral") && !col.CompareTag("Untagged"))
		{
			colobj = col.gameObject;
			coltag = col.gameObject.tag;
		}
	}

	void OnTriggerExit(Collider col)
	{
		colobj = null;
		coltag = null;
	}	
}
