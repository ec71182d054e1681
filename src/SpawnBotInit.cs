/*
 * Each frame it checks step spawn points in round-robin order. For each point whose squared
 * distance to the player is within dist, it rolls a number that picks the prefab, if any, that the
 * point's CreateBot tries to spawn. Spawner positions are cached in Start.
 */
using UnityEngine;

public class SpawnBotInit : MonoBehaviour {

	Transform playertr;
	public float dist;
	public int step;
	public SpawnBot[] spawns;
	Vector3[] vspawns;
	GameObject[] gospawns;

	float d, timer, t;
	int x, n;
	int rnd;

	// Use this for initialization
	void Start () {
		playertr=GameObject.Find("Player").transform;
		
		spawns=GetComponentsInChildren<SpawnBot>();
		n=spawns.Length-1;

		vspawns = new Vector3[spawns.Length];
		for (int i = 0; i < spawns.Length; i++) {
			vspawns[i]=spawns[i].transform.position;
		}

		gospawns = new GameObject[spawns.Length];
		for (int i = 0; i < spawns.Length; i++) {
			gospawns[i]=spawns[i].gameObject;
		}


	}

	// Update is called once per frame
	void Update () {
		// x persists across frames, so with step 2 and 5 spawners the points checked are 1,2 then
		// 3,4 then 0,1.
		for(int i = 0; i < step; i++){
			x++;
			if(x>n){x=0;}

			d=(vspawns[x]-playertr.position).sqrMagnitude;

			// dist is compared with a squared distance, so 400 means 20 units.
			if(d<dist){//close to the player
				// The roll gives 1 to 279. Eggs take 10 of those outcomes, mice and rabbits 6
				// each, and bear, wolf, fox, stag, boar and horse 1 each; the other 251 spawn
				// nothing.
				rnd = Random.Range(1, 280);
				if(rnd==5){
                    spawns[x].CreateBot("BotBear", 0.4f);
				}else if(rnd==6){
					spawns[x].CreateBot("BotWolf", 0.4f);
				}else if(rnd==9){
					spawns[x].CreateBot("BotFox", 0.4f);
				}else if(rnd>=70 && rnd<=79){
					spawns[x].CreateBot("FOOD1_Egg", 0.4f);
				}else if(rnd==11){
                    spawns[x].CreateBot("BotStag", 0.4f); 
				}else if(rnd==13){
					spawns[x].CreateBot("BotBoar", 0.4f); 
				}else if(rnd==14){
					spawns[x].CreateBot("BotHorse", 0.4f);
				}else if(rnd>=60 && rnd<=65){
					spawns[x].CreateBot("BotMouse", 0.4f);
				}else if(rnd>=50 && rnd<=55){
					spawns[x].CreateBot("BotRabbit", 0.4f);
				}

			}


		}


	}
}
