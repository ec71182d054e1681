/*
 * Instantiates every prefab in prefs once, in array order, on Awake.
 */
using UnityEngine;

public class Init : MonoBehaviour 
{
public GameObject[] prefs;

	void Awake ()
	{
		foreach(GameObject mgo in prefs)
		{
			Instantiate(mgo);
		}
	}
}
