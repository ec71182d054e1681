/*
 * Moves one creature in one of two modes, chosen by isAlly. As an ally it trails the player, and
 * while the player is within 20 units it chases and hits the Animal its trigger picked up, if that
 * target has a live, Agressive Bot. Otherwise it wanders around its start position, switching at
 * random between walking and standing and changing how it turns. Triggers set and clear the
 * target.
 */
using UnityEngine;

public class allyScript : MonoBehaviour {

	public bool isAlly;
	public bool needFight;
	public int lvlNeed=0;

	public float turnSpeed;

    bool changeRot, changeStand, changeWalkRot;

	public Animation anim;
	GameObject pl,enemy;
	public float damage;
	Vector3 startPos;
    public Texture[] horseTexture;
    public SkinnedMeshRenderer mat;
    public string[] stayAnims;

    public bool iFuckedWithYou;
    public bool iAmYourChild;
    public GameObject plane;

    void Start () {

		pl = GameObject.Find ("Player");
		startPos = transform.position;

        int rnd = Random.Range(0, 2);

        if(rnd == 0)
        {
            changeStand = false;
        }
        if (rnd == 1)
        {
            changeStand = true;
        }

        if (iAmYourChild)
        {
            iFuckedWithYou = true;
            transform.localScale = new Vector3(1, 1, 1);
        }

	}

	void Update () {
		
		if (isAlly) {

            if (plane.activeInHierarchy)
            {
                plane.SetActive(false);
            }

            if (enemy != null && Vector3.Distance(transform.position, pl.transform.position) < 20)
            {


                // The target is dropped as soon as it lacks a Bot, reaches 0 health or is no
                // longer Agressive.
                if (enemy.GetComponent<Bot>() != null && enemy.GetComponent<Bot>().Health > 0 && enemy.GetComponent<Bot>().Agressive)

                {
					transform.LookAt (enemy.transform);

                    if (Vector3.Distance(transform.position, enemy.transform.position) > 6)
                    {
						anim.CrossFade ("move");
						// Chase and follow speed is 1.7 × 6 = 10.2 units per second, scaled by
						// deltaTime.
						transform.position += (transform.forward * 1.7f*6)*Time.deltaTime;


					} else {

						anim.CrossFade ("attack 1");
						// The roll gives 0 to 69, so damage lands with a 1 in 70 chance per frame;
						// at 60 frames per second that averages one hit about every 1.17 seconds.
						int rn = UnityEngine.Random.Range (0,70);

						if( rn == 0){
						enemy.GetComponent<Bot> ().Health -= damage;
						}

					}


				} else {
					enemy = null;
                    transform.rotation = Quaternion.LookRotation(pl.transform.position - transform.position, Vector3.up);
                    // Rebuilding the rotation from yaw alone removes pitch, so the creature stays
                    // upright when the player is above or below it.
                    transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);

                    if (Vector3.Distance(transform.position, pl.transform.position) > 8)
                    {
						transform.position += (transform.forward * 1.7f*6)*Time.deltaTime;
					} else {
						// A new idle clip is picked only when none of roar, idle or stand is
						// playing.
						if (!anim.IsPlaying ("roar") && !anim.IsPlaying ("idle") && !anim.IsPlaying ("stand")) {
							anim.CrossFade (stayAnims[Random.Range(0, stayAnims.Length)]);
						}
					}

				}

			} else {
                transform.rotation = Quaternion.LookRotation(pl.transform.position - transform.position, Vector3.up);
                transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);

                if (Vector3.Distance(transform.position, pl.transform.position) > 8)
                {
					anim.CrossFade ("move");
					transform.position += (transform.forward * 1.7f*6)*Time.deltaTime;
				} else {
					if (!anim.IsPlaying ("roar") && !anim.IsPlaying ("idle") && !anim.IsPlaying ("stand")) {
						anim.CrossFade (stayAnims[Random.Range(0, stayAnims.Length)]);
					}

				}

			}




		} else {
			

			// Each flag changes only on a roll of exactly 0 or 200 out of 201 outcomes, so states
			// persist for many frames.
			int rnd = UnityEngine.Random.Range (0, 201);

			if (rnd == 0) {
				changeStand = false;
			}
			if (rnd == 200) {
				changeStand = true;
			}

			if (changeStand) {
                
				rnd = UnityEngine.Random.Range(0, 201);

				if (rnd == 0) {
					changeRot = false;
				}
				if (rnd == 200) {
					changeRot = true;
				}

				rnd = UnityEngine.Random.Range (0, 201);

				if (rnd == 0) {
					changeWalkRot = false;
				}
				if (rnd == 200) {
					changeWalkRot = true;
				}

				if (changeWalkRot) {




					if (changeRot) {
						transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0);
					} else {
						transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y - turnSpeed * Time.deltaTime, 0);
					}
					transform.rotation = Quaternion.Euler (0, transform.eulerAngles.y, 0);
				}
                anim["move"].speed = -1;
                anim["move"].wrapMode = WrapMode.PingPong;
                anim.Play("move");
				transform.position = transform.position + transform.forward * (Time.deltaTime);

				// More than 10 units from startPos, it adds an extra turn of twice turnSpeed per
				// second in the negative yaw direction, which curves the path.
				if (Vector3.Distance (transform.position, startPos) > 10) {
					transform.rotation = Quaternion.Euler (0, transform.rotation.eulerAngles.y - turnSpeed*2 * Time.deltaTime, 0);
				}


			} else {
				
				if (!anim.IsPlaying ("roar") && !anim.IsPlaying ("idle") && !anim.IsPlaying ("stand")) {
					anim.CrossFade (stayAnims[Random.Range(0, stayAnims.Length)]);
				}
			}


		}
	}


	void OnCollisionEnter(Collision coll){

		if (coll.gameObject.CompareTag ("ally")) {
			// This needs a Rigidbody on this object; the contact impulse is applied reversed, as a
			// force.
			GetComponent<Rigidbody> ().AddForce (coll.impulse*-1);
		}
	}

	void OnTriggerStay(Collider coll){
		if (isAlly) {
			if(coll.CompareTag("Animal")){
				// The first Animal found is kept, and others are ignored until enemy is cleared.
				if(enemy==null){
					enemy=coll.gameObject;
				}
			}
		}
	}

	void OnTriggerExit(Collider coll){
		if (isAlly) {
			if(coll.CompareTag("Animal")){
					// Any Animal leaving clears enemy, whichever one it was; OnTriggerStay then
					// picks up another one still inside.
					enemy=null;
			}
		}
	}

}
