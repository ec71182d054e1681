/*
 * Drives one animal bot per object. Awake picks a numeric type from the object's name and squares
 * the follow and attack distances, and ChangeState maps the shared state code and type to an
 * animation clip. Each Update while the game is in Play moves the bot by state, now and then
 * switches state at random, chases and bites the player when aggressive and close, and despawns
 * the bot when far away. When health reaches zero it awards XP and kill counts once, plays a death
 * clip and destroys the object after a countdown. Trigger contacts turn the bot round, calm it, or
 * kill it without reward.
 */
using UnityEngine;

public class BotController : Bot
{
	
	/// <summary>
	/// State codes; ChangeState plays a clip only for these four values, and Update moves the bot
	/// only in run and walk.
	/// </summary>
	const int AIDLE = 0;
	const int ARUN = 1;
	const int AWALK = 2;
	
	const int AATTACK = 7;
	
	/// <summary>
	/// Type codes set in Awake from the object name; they select clips, attack sounds and death
	/// rewards.
	/// </summary>
	const int RAT = 1;
	const int RABBIT = 2;
	const int ALCATRAZ = 3;
	const int STAG = 4;
	const int MAGPIE = 5;
	const int RAVEN = 6;
	const int FOX = 7;
	const int BOAR = 8;
	const int WOLF = 9;
	const int BEAR = 10;
	const int HORSE = 11;
	const int CHIKEN = 12;
	const int MOUSE = 13;
	
	/// <summary>
	/// Compared with the squared flat (XZ) distance, so an Animal-tagged bot more than 120 units
	/// from the player is destroyed.
	/// </summary>
	const int DISTTODESTROYSQR = 120 * 120;
	/// <summary>
	/// Seconds a dead bot stays before Destroy; a death from a DeadForAnimal trigger uses 3
	/// instead.
	/// </summary>
	const float DEADTIMER = 8f;

	public int botType;
	public float distToFollow;
	public float distToAttack;
	public float speedAnimal;
	public float healthCurrent;
	public float healthMax;
	public bool agressive;
	public int state;
	public GameObject head;
	
	/// <summary>
	/// When true, the bot moves backward along its facing and, while chasing, faces away from the
	/// player.
	/// </summary>
	public bool moveback;
	public bool cower;
	public bool food;
	/// <summary>
	/// When false and at full health, Update forces the idle state at the start of each frame, so
	/// its movement step never runs.
	/// </summary>
	public bool movable = true;
	
	float runSpeed;
	float turnSpeed;
	
	bool isDead;
	
	public Animation anim;
	
	bool rt;
	
	GameManager gm;
	
	Vector3 tv;
	Quaternion tq;
	
	bool fly; 
	
	private float sqrDistToPlayer;
	private float sqrDistToPlayerFlat;
	
	/// <summary>
	/// Exempts the bot from both distance-based despawns.
	/// </summary>
	public bool iNeed;
	
	private Transform trPlayer;
	private Transform trThis;
	
	private PlayerController plc;
	private int rnd;
	
	/// <summary>
	/// Cooldown before the next bite check, reset to 1.5 seconds after each check.
	/// </summary>
	private float timeAttack;
	private float deadTimer;

	/// <summary>
	/// These expose the fields through Bot, which HealthIndicator reads to size its bars.
	/// </summary>
	public override float Health { get { return healthCurrent; } set { healthCurrent = value; } }
	public override float HealthMax { get { return healthMax; } set { healthMax = value; } }
	public override bool Agressive { get { return agressive; } set { agressive = value; } }

	void Awake ()
	{
		// The GameManager object is found by name; it also carries the PlayerController whose
		// health the bites reduce.
		gm = GameObject.Find("GameManager").GetComponent<GameManager>();
		trPlayer = gm.PL.transform;
		trThis = transform;
		plc = GameObject.Find("GameManager").GetComponent<PlayerController>();
		
		deadTimer = DEADTIMER;

		// Every bot starts at full health; the healthCurrent < healthMax check in Update depends
		// on this.
		healthCurrent = healthMax;
		
		// Both distances are squared once so Update can compare them with sqrMagnitude; an
		// inspector distToAttack of 4 becomes 16.
		distToFollow *= distToFollow;
		distToAttack *= distToAttack;
		
		// Matches both the prefab name and the "(Clone)" name Unity gives an instantiated copy;
		// any other name leaves botType at its inspector value.
		if(name == "BotRat" || name == "BotRat(Clone)")
		{
			botType = RAT;
		}
		else if(name == "BotRabbit" || name == "BotRabbit(Clone)")
		{
			botType = RABBIT;
		}
		else if(name == "BotAlcatraz" || name == "BotAlcatraz(Clone)")
		{
			botType = ALCATRAZ;
		}
		else if(name == "BotStag" || name == "BotStag(Clone)")
		{
			botType = STAG;
		}
		else if(name == "BotRaven" || name == "BotRaven(Clone)")
		{
			botType = RAVEN;
		}
		else if(name == "BotMagpie" || name == "BotMagpie(Clone)")
		{
			botType = MAGPIE;
		}
		else if(name == "BotFox" || name == "BotFox(Clone)")
		{
			botType = FOX;
		}
		else if(name == "BotBoar" || name == "BotBoar(Clone)")
		{
			botType = BOAR;
		}
		else if(name == "BotBear" || name == "BotBear(Clone)")
		{
			botType = BEAR;
		}
		else if(name == "BotWolf" || name == "BotWolf(Clone)")
		{
			botType = WOLF;
		}
		else if(name == "BotHorse" || name == "BotHorse(Clone)")
		{
			botType = HORSE;
		}
		else if(name == "BotChiken" || name == "BotChiken(Clone)")
		{
			botType = CHIKEN;
		}
		else if(name == "BotMouse" || name == "BotMouse(Clone)")
		{
			botType = MOUSE;
		}
		
		
		if (anim==null) anim = GetComponent<Animation>();
		
		
		if(botType == STAG)
		{
			anim.Play("walk");
		}
		if(botType == RABBIT)
		{
			anim.Play("run");
		}
		if(botType == FOX)
		{
			anim.Play("run");
		}
		if(botType == BOAR)
		{
			anim.Play("walk");
		}
		if(botType == WOLF)
		{
			anim.Play("walk");
		}
		if(botType == BEAR)
		{
			anim.Play("walk");
		}
		if(botType == HORSE)
		{
			anim.Play("Tarsus");
		}
	}
	
	void OnEnable()
	{
		// Runs after Awake and again each time the object is reactivated, such as by
		// SetActive(true). The state is set directly, so only the starting clips below are
		// replayed.
		state = AWALK;

		if(botType == STAG)
		{
			anim.Play("walk");
		}
		if(botType == RABBIT)
		{
			anim.Play("run");
		}
		if(botType == FOX)
		{
			anim.Play("run");
		}
		if(botType == BOAR)
		{
			anim.Play("walk");
		}
		if(botType == WOLF)
		{
			anim.Play("walk");
		}
		if(botType == BEAR)
		{
			anim.Play("walk");
		}
		if(botType == HORSE)
		{
			anim.Play("Tarsus");
		}
	}
	
	/// <summary>
	/// Stores the state and plays the clip for that state and type. A type with no entry, such as
	/// RAT in every state or MOUSE when attacking, keeps its current clip while the state still
	/// changes.
	/// </summary>
	private void ChangeState(int a)
	{
		state = a;
		
		if(state == AIDLE)
		{
			if(botType == STAG)
			{
				anim.Play("idle1");
			}
			if(botType == RABBIT)
			{
				anim.Play("idle1");
			}
			if(botType == CHIKEN)
			{
				anim.Play("idleEat");
			}
			if(botType == MOUSE)
			{
				anim.Play("idle1");
			}
			if(botType == FOX)
			{
				anim.Play("idle1");
			}
			if(botType == BOAR)
			{
				anim.Play("idle");
			}
			if(botType == WOLF)
			{
				anim.Play("idleLookAround");
			}
			if(botType == BEAR)
			{
				anim.Play("idle4Legs");
			}
			if(botType == HORSE)
			{
				anim.Play("Idle02");
			}
		}
		if(state == ARUN)
		{
			if(botType == STAG)
			{
				anim.Play("run");
			}
			if(botType == RABBIT)
			{
				anim.Play("run");
			}
			if(botType == CHIKEN)
			{
				anim.Play("run");
			}
			if(botType == MOUSE)
			{
				anim.Play("move");
			}
			if(botType == FOX)
			{
				anim.Play("run");
			}
			if(botType == BOAR)
			{
				anim.Play("run");
			}
			if(botType == WOLF)
			{
				anim.Play("run");
			}
			if(botType == BEAR)
			{
				anim.Play("run");
			}
			if(botType == HORSE)
			{
				anim.Play("Gallop");
			}
		}
		if(state == AWALK)
		{
			if(botType == STAG)
			{
				anim.Play("walk");
			}
			if(botType == RABBIT)
			{
				anim.Play("hop");
			}
			if(botType == CHIKEN)
			{
				anim.Play("walk");
			}
			if(botType == MOUSE)
			{
				anim.Play("move");
			}
			if(botType == FOX)
			{
				anim.Play("walk");
			}
			if(botType == BOAR)
			{
				anim.Play("walk");
			}
			if(botType == WOLF)
			{
				anim.Play("walk");
			}
			if(botType == BEAR)
			{
				anim.Play("walk");
			}
			if(botType == HORSE)
			{
				anim.Play("Tarsus");
			}
		}
		if(state == AATTACK)
		{
			if(botType == STAG)
			{
				anim.Play("hornAttack2");
			}
			if(botType == RABBIT)
			{
				anim.Play("hop");
			}
			if(botType == FOX)
			{
				anim.Play("bite");
			}
			if(botType == BOAR)
			{
				anim.Play("attack1");
			}
			if(botType == WOLF)
			{
				anim.Play("standBite");
			}
			if(botType == BEAR)
			{
				anim.Play("4LegsBiteAttack");
			}
			if(botType == HORSE)
			{
				anim.Play("Attack01");
			}
		}
	}
	
	void Update ()
	{
		// Any game state other than Play freezes this bot, including its death countdown.
		if(gm.gameState != GameManager.GameState.Play)
			return;
		
		if(isDead)
		{
			// After death only this countdown runs; dropping below zero destroys the object.
			deadTimer -= Time.deltaTime;
			
			if(deadTimer < 0)
			{
				Destroy(gameObject);
			}
			
			return;
		}//don't go further after animal death
		
		
		// Lost health is detected as health below max: a cowering bot flees in the run state,
		// while others turn aggressive. Setting the state directly here plays no new clip.
		if (healthCurrent < healthMax)
		{
			if (cower)
			{
				state = ARUN;
			}
			else
				agressive = true;
		}
		else		
			if (!movable)
				state = AIDLE;
		 
		
		
		// Run moves at 5 times and walk at 3 times runSpeed per second along the facing; runSpeed
		// 2 gives 10 and 6 units per second. Idle and attack do not move.
		if(state == ARUN)
		{
			transform.rotation = Quaternion.Euler(0.0f, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0.0f);		
			if(moveback == false) transform.position += transform.forward * runSpeed * 5 * Time.deltaTime;
			else transform.position -= transform.forward * runSpeed * 5 * Time.deltaTime;
		}
		else if(state == AWALK)
		{
			transform.rotation = Quaternion.Euler(0.0f, transform.rotation.eulerAngles.y + turnSpeed * Time.deltaTime, 0.0f);		
			if(moveback == false) transform.position += transform.forward * runSpeed * 3 * Time.deltaTime;
			else transform.position -= transform.forward * runSpeed * 3 * Time.deltaTime;
		}
		
		// Every 12th frame a value from 0 to 79 is drawn, since the int Range excludes its upper
		// bound; only 0, 1 and 2 change state, about 3 in 80 draws.
		if(Time.frameCount % 12 == 0)
		{
			rnd = Random.Range(0,80);
			
			if(rnd == 0)
			{
				ChangeState(AIDLE);
			}
			else if(rnd == 1)
			{
				ChangeState(ARUN);
			}
			else if(rnd == 2)
			{
				ChangeState(AWALK);
			}
		}
		
		// The first frame at or below zero health runs the death branch once, because the isDead
		// check returns early on every later frame.
		if(healthCurrent > 0)
		{	
		if(gameObject.CompareTag("Animal"))
		{
			// The 3D distance drives chasing and biting, while the flat distance ignores height
			// for despawning.
			sqrDistToPlayer = (trThis.position - trPlayer.position).sqrMagnitude;
			
			
			sqrDistToPlayerFlat = (new Vector3(trThis.position.x,0,trThis.position.z) - new Vector3(trPlayer.position.x,0,trPlayer.position.z)).sqrMagnitude;
			
			if(sqrDistToPlayerFlat > DISTTODESTROYSQR && !iNeed)
			{
				Destroy(gameObject);//destroy
			}
			
			if(sqrDistToPlayer < distToFollow)
			{
				// The bot chases only a player within 1.6 units of its own height.
				if(Mathf.Abs(trThis.position.y - trPlayer.position.y) < 1.6f && agressive)
				{
				runSpeed = speedAnimal;
				// Only yaw is kept from LookRotation, so the bot turns toward the player without
				// tilting.
				transform.rotation = Quaternion.Euler(0, tq.eulerAngles.y, 0);
				
				transform.rotation = Quaternion.LookRotation(gm.PL.transform.position - transform.position, Vector3.up);
				tq = transform.rotation;
				
				if(!moveback)transform.rotation = Quaternion.Euler(0, tq.eulerAngles.y, 0);
				else transform.rotation = Quaternion.Euler(0, tq.eulerAngles.y + 180f, 0);
				
				// distToAttack is squared, so 0.75 of it is about 0.87 of the attack distance; 16
				// gives 12, about 3.46 units.
				if(sqrDistToPlayer < distToAttack * 0.75f)
				{
					ChangeState(AATTACK);
				}			
				
				if(timeAttack <= 0.0f)
				{				
					rnd = 0;
					
					if(rnd == 0)
					{
						// Reach is measured from the head object, against the squared attack
						// distance.
						if((head.transform.position - trPlayer.position).sqrMagnitude < distToAttack)
						{
							// Each bite removes 3 player health and flashes the red overlay; the
							// sound depends on the type.
							plc.healthCurrent -= 3;
							GameObject.Find("FadeRed").GetComponent<FadeRed>().StartFade();
							
							if(botType == ALCATRAZ)//alcatraz
							{
							}
							else if(botType == STAG)//staga
							{								
								plc.SoundPlay("small_animal_attack");
							}
							else if(botType == MAGPIE)//sorota
							{								
								plc.SoundPlay("small_animal_attack");
							}
							else if(botType == RAVEN)//varona
							{
								plc.SoundPlay("small_animal_attack");								
							}
							else if(botType == FOX)//fox
							{								
								plc.SoundPlay("small_animal_attack");								
							}
							else if(botType == BOAR)//boar
							{									
								plc.SoundPlay("pig_attack");								
							}
							else if(botType == WOLF)//volk
							{								
								plc.SoundPlay("wolf_attack");
							}
							else if(botType == BEAR)//medved
							{		
								Debug.Log("enterSOUND");
								plc.SoundPlay("big_animal_attack");
							}
							else if(botType == HORSE)//loshad
							{	
								plc.SoundPlay("horse_attack");
							}
							
							ChangeState(AATTACK);
						}
					}
					else if(rnd == 1)
					{
						if(sqrDistToPlayer < distToAttack * 2f)
						{							
							ChangeState(AWALK);	

						}
					}
					
					// Because distToAttack * 2 is a squared value, running starts beyond about
					// 1.41 times the attack distance.
					if(sqrDistToPlayer > distToAttack * 2f)
					{
						ChangeState(ARUN);			
					}

					timeAttack = 1.5f;
				}
				else
				{
					timeAttack -= Time.deltaTime;
				}
				
					// Inside the attack band the bot slows to a quarter of its speed; speedAnimal
					// 4 gives 1.
					if(sqrDistToPlayer < distToAttack * 0.75f)
					{					
						runSpeed = speedAnimal / 4f;
					}
					else
					{
						runSpeed = speedAnimal;
					}
				}
				else
				{
					runSpeed = speedAnimal;
				}
			}
				else
				{
					runSpeed = speedAnimal;
				}
			}
			else if(gameObject.CompareTag("food"))
			{
				// A food object uses the 3D distance and despawns beyond 9000 squared units, about
				// 94.9 units, unless iNeed is set.
				sqrDistToPlayer = (trThis.position - trPlayer.position).sqrMagnitude;
				
				if(sqrDistToPlayer > 9000f && !iNeed)
				{
					Destroy(gameObject);//destroy
				}
				
				runSpeed = speedAnimal;
			}
		}
		else
		{			
			isDead = true;
			
			if(food)
			{
				name = name + "FOOD";
			}
			
			if(botType == FOX)
			{//fox
				
				// Kill counters rise only while the player's task zone flag is set. XP and
				// currency always rise by the same amount, from 10 for small animals to 100 for
				// the bear. Types without a branch, such as RAT, get nothing.
				if(plc.task_aux.correct_zone){plc.currentFox++;}
				
				gm.playerInfo.XP += 35;
				gm.playerInfo.xpCurrency += 35;
				
				Sounder.Instance.Play("get_goins");
				anim.Play("death");
				
				plc.SoundPlay("big_animal_dei");				
			}
			else if(botType == BOAR)
			{//pig
				
				if(plc.task_aux.correct_zone){plc.currentHogs++;}
				
				gm.playerInfo.XP += 45;
				gm.playerInfo.xpCurrency += 45;
				
				Sounder.Instance.Play("get_goins");
				anim.Play("death");
				
				plc.SoundPlay("pig_hit");
			}
			else if(botType == STAG)
			{//stag
				
				if(plc.task_aux.correct_zone){plc.currentStag++;}
				
				gm.playerInfo.XP += 40;	
				gm.playerInfo.xpCurrency += 40;
	
				Sounder.Instance.Play("get_goins");
				anim.Play("death");
				
				plc.SoundPlay("big_animal_dei");	
			}
			else if(botType == WOLF)
			{//wolf
				
				if(plc.task_aux.correct_zone){plc.currentWofs++;}
				
				gm.playerInfo.XP += 50;	
				gm.playerInfo.xpCurrency += 50;
	
				Sounder.Instance.Play("get_goins");
				anim.Play("death");
				
				plc.SoundPlay("big_animal_dei");	
			}
			else if(botType == BEAR)
			{//medved
				
				if(plc.task_aux.correct_zone){plc.currentBear++;}
				
				gm.playerInfo.XP += 100;	
				gm.playerInfo.xpCurrency += 100;
	
				Sounder.Instance.Play("get_goins");
				anim.Play("4LegsDeath");
				plc.SoundPlay("big_animal_dei");				
			}
			else if(botType == HORSE)
			{//loshad
				
				if(plc.task_aux.correct_zone){plc.currentHorse++;}
				
				gm.playerInfo.XP += 50;	
				gm.playerInfo.xpCurrency += 50;
	
				Sounder.Instance.Play("get_goins");
				anim.Play("Death");
			}
			else if(botType == RABBIT)
			{//rabbit
				
				if(plc.task_aux.correct_zone){plc.currentRabbits++;}
				
				gm.playerInfo.XP += 10;	
				gm.playerInfo.xpCurrency += 10;
	
				Sounder.Instance.Play("get_goins");
				anim.Play("death");
				
				plc.SoundPlay("smal_animal_die");
			}
			else if(botType == CHIKEN)
			{//chik
				gm.playerInfo.XP += 10;	
				gm.playerInfo.xpCurrency += 10;
	
				Sounder.Instance.Play("get_goins");
				anim.Play("death");
			}
			else if(botType == MOUSE)
			{//mouse
				gm.playerInfo.XP += 10;	
				gm.playerInfo.xpCurrency += 10;
	
				Sounder.Instance.Play("get_goins");
				anim.Play("die");
			}
		}
	}
	
	void OnTriggerEnter(Collider col)
	{
		// Copying current health into healthMax stops the lost-health check from making the bot
		// aggressive again on the next frame.
		if(!gameObject.CompareTag("food") && col.gameObject.CompareTag("BotBorder"))
		{

			tq = transform.rotation;
			transform.rotation = Quaternion.Euler(0, tq.eulerAngles.y + 180f, 0);
			
			healthMax = healthCurrent;

			agressive = false;
		}
		
		// Blocks and water only turn the bot round and leave its aggression as it is.
		if(col.gameObject.name.Contains("BLOCK") || col.gameObject.tag == "water")
		{
			tq = transform.rotation;
			transform.rotation = Quaternion.Euler(0, tq.eulerAngles.y + 180f, 0);
		}

		// This death skips the reward branch, because Update sees isDead and only counts the 3
		// seconds down.
		if(col.gameObject.CompareTag("DeadForAnimal"))
		{
			isDead = true;
			deadTimer = 3f;
		}
	}
}
