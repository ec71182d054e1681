/*
 * Marks an invisible spawn point, since Awake strips its mesh. CreateBot instantiates a named
 * Resources prefab above the point only when three checks pass: the player is inside a distance
 * band, fewer than 7 objects are tagged Animal, and no active Animal is too close.
 */
using UnityEngine;

public class SpawnBot : MonoBehaviour{

	PlayerController plc;
	Transform pl;
	float d, md, t, timer;
	int max;
	GameObject g;
	int rnd;
	float dhi, dlow;
	public bool isFish, isBird;

	Transform trBots ;


	void Awake()
    {
        max = 7;
        timer = 1f;
        // These limits are squared distances, to match sqrMagnitude: 14400 is 120 units and 900 is
        // 30 units.
        dhi = 60 * 60 * 4;
        dlow = 15 * 60;

        trBots = GameObject.Find("_Bots").transform;
		pl=GameObject.Find("Player").transform;
		plc=GameObject.Find("GameManager").GetComponent<PlayerController>();

		Destroy(GetComponent<MeshRenderer>());
		Destroy(GetComponent<MeshFilter>());
		if(transform.position.y < -100){
			isFish=true;
		}

	}

	void Start(){
		plc.animals=GameObject.FindGameObjectsWithTag("Animal");
	}

    [ContextMenu("HORSE_PLS")]
    public void SpawnHorse() {
        CreateBot("BotHorse", 0.4f);
    }

	public void CreateBot (string botName, float h){
        d = (transform.position-pl.position).sqrMagnitude;

		if (d < dhi && d>dlow){
			plc.animals=GameObject.FindGameObjectsWithTag("Animal");

			if(plc.animals.Length>=0 && plc.animals.Length<max){

				// md starts high, so the proximity check passes when no animal is active. Animals
				// within 0.001 squared of the point are skipped.
				md=9999999f;

				for(int i = 0; i < plc.animals.Length; i++){
					if(plc.animals[i].activeSelf){
						d=(plc.animals[i].transform.position-transform.position).sqrMagnitude;

						if(d>0.001f && d<md){
							md=d;
						}
					}
				}

				// 20 is a squared distance, about 4.47 units.
				if(md>20f){
					// Random.Range with int arguments excludes the upper bound, so the yaw runs
					// from 0 to 358 degrees. Renaming the clone to botName drops the "(Clone)"
					// suffix.
					g=Instantiate(Resources.Load(botName) as GameObject, transform.position+new Vector3(0f, h, 0f), Quaternion.Euler(0f, Random.Range(0, 359), 0f)) as GameObject;
                    g.transform.SetParent(trBots);
					g.name=botName;

				}
			}
		}
	}
    

}
