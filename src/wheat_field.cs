/*
 * Component whose Start and Update are empty, so it does nothing each frame.
 */
using UnityEngine;

public class wheat_field : MonoBehaviour {
	
	void Start () {
	}
	
	void Update () {
	
	}

}
