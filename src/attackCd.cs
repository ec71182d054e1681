using UnityEngine;

/// <summary>
/// Holds no behaviour; Unity still calls the empty Update each frame.
/// </summary>
public class attackCd : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
