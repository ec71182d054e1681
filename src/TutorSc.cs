/*
 * Shows a label at full opacity and then fades it out. Afterwards it destroys the label,
 * optionally with its parent, or hides and rewinds it for reuse.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorSc : MonoBehaviour {

	float t;
	public Text label;
	public bool iMustKillMyParent;


	public bool destroy=true;
	Color col = Color.white;

	void Update () {

		// t runs at twice real time, so the fade reaches alpha 0 at t 10, after 5 seconds.
		t+=Time.deltaTime*2f;
		if(t<6f){
			col.a=1f;
			label.color=col;
		}
		if(t>6f){
			col.a=(10f-t)/3f;
			label.color=col;
		}

		if(t>10f){
			if(destroy){
				Destroy(gameObject);
				if(iMustKillMyParent){
					// Destroy is deferred to the end of the frame, so transform.parent is still
					// reachable here.
					Destroy(transform.parent.gameObject);
				}
			}else{
				gameObject.SetActive(false);
				t=0f;
			}
		}
	}
}
