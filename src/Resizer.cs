/*
 * Captures each listed object's position once in Awake, then rescales only x from those originals
 * in ResizeGUI. Because it always starts from the originals, repeated calls, including the rerun
 * on the U key, don't compound.
 */
using UnityEngine;

public class Resizer : MonoBehaviour {

	// master object references
	public GameObject[] btn;                                    

	private Vector3[] vbtn;

	// cache the reference to the screen width and height
	private float cw;
	private float ch;
	private float ck;

	public float w = 4;
	public float h = 3;
	private float k = 1;

	public void ResizeGUI() {
		
		k = w/h;

		cw = Screen.width;
		ch = Screen.height;

		ck = cw / ch;

		for (int i = 0; i <btn.Length; i ++) {
			// x is multiplied by screen aspect over design aspect w/h. With w=4 and h=3 on a
			// 1920x1080 screen, 1.778/1.333 gives 1.333, so x=3 becomes 4; y and z keep their
			// captured values.
			btn[i].transform.position = new Vector3(vbtn[i].x*ck/k,vbtn[i].y,vbtn[i].z);
		}
	}

	public void Awake() {
		
		vbtn = new Vector3[btn.Length];

		for (int i = 0; i <btn.Length; i ++) {
			vbtn[i] = btn[i].transform.position;
		}

		ResizeGUI();

	}

	public void Update() {

		if (Input.GetKeyDown(KeyCode.U)) {
			ResizeGUI();
		}

	}

}
