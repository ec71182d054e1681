/*
 * Scales two bar transforms to the bot's health fraction and its remainder each frame, and turns
 * them toward the object named Camera.
 */
using UnityEngine;

public class HealthIndicator : MonoBehaviour 
{
	GameObject p;
	
	public Bot botc;
	public Transform ind, indb;
	public float proc;
	
	void Awake ()
	{
		p = GameObject.Find("Camera");
	}
	
	void Update ()
	{
		proc = botc.Health / botc.HealthMax;
		if (proc<0) proc = 0;
		ind.localScale = new Vector3(proc,1,1);
		indb.localScale = new Vector3(1-proc,1,1);
		
		transform.LookAt(p.transform.position);
	}
}
