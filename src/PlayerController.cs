/*
 * Drives the player creature and its survival stats. Joystick input from GameManager (gm.JoyPos)
 * turns and moves the player in FixedUpdate. Update runs health, energy, food and water, fills the
 * UI bars, picks Animation clips from the animstate code and checks the counters for each level's
 * mission. Public eat, attack, jump and sprint methods change stats and set the eatf/attackf
 * countdowns, which hold movement back until AnimUpdate runs them down. PTC supplies the object in
 * front of the player, and progress (XP, PLEVEL, level, mode) lives in gm.playerInfo, loaded in
 * Awake.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class PlayerController : MonoBehaviour
{
	/// <summary>
	/// Set in Awake so other scripts reach the controller without a reference; a second instance
	/// would overwrite it.
	/// </summary>
	public static PlayerController Instance;
	/// <summary>
	/// Makes Update start the death sequence once per death; death() clears it after the respawn.
	/// </summary>
	bool oneDeath;

	public GameObject player;

	/// <summary>
	/// Rewritten every physics step from current energy, so the Inspector value only seeds maxspeed
	/// in Awake.
	/// </summary>
	public float runSpeed;
	[Header("Motion")]
	public float base_runSpeed = 6f;

	/// <summary>
	/// Movement multiplier: PlayerRun sets it to 2, and Update resets it to 1 once speedTimer has
	/// run out.
	/// </summary>
	public float speedFocus;

	public float turnSpeed;

	public float attackSpeed;
	public Transform trForward;
	public Transform trCenter;

	public int Damage;

	public bool isJump;
	public float jumptimer;
	public bool inair;
	public Transform trJump;
	public float jumpSpeed;

	[Header("Stats")]
	public int healthMax;
	public int healthCurrent;
	/// <summary>
	/// Lowest health seen while at or below a quarter of max; the low-health flag is raised only on
	/// frames where health drops below it.
	/// </summary>
	int hpCheck;

	public int energyMax;
	public int energyCurrent;
	public float speedTimer = 0f;

	public int foodMax;
	public int foodCurrent;

	public int waterMax;
	public int waterCurrent;

	[Header("UI")]
	public Image barHealth;
	public Image barEnergy;
	public Image barFood;
	public Image barWater;

	public Animator inHp;
	public Animator ibEn;
	public Animator inFd;
	public Animator inWt;

	public GameObject FadeDeath;
	public Text counterLEVEL;
	public GameObject btnFood;
	public Sprite eat_sprite;
	public Sprite drink_sprite;

	public Button btnHeal, btnSwipe, btnBeckAttack;

	[Header("General")]
	public GameObject[] animals;
	public Transform stPos;
	public PlayerTriggerCollider PTC;
	public PlayerTriggerCollider PTCBack;
	public AudioSource move;
	Vector3 vel;
	/// <summary>
	/// Seconds left of the jump lockout; a new jump is allowed only when it is zero or less.
	/// </summary>
	float jumpf;

	Vector3 trforlocalscale;

	GameManager gm;
	float maxspeed;

	float eattimer;
	/// <summary>
	/// Eating countdown. While it is nonzero, movement, attacks and the stick-driven animation
	/// choice are held back. AnimUpdate drains it 16 times faster than real time, so eattimer 1
	/// lasts about 1/16 s.
	/// </summary>
	float eatf;

	float attacktimer;
	/// <summary>
	/// Attack countdown, set from attacktimer; while it is positive AnimUpdate keeps animstate at
	/// 4.
	/// </summary>
	float attackf, attackfBack;

	float tenergy;
	bool swimbool;

	float t, trft;
	float oot;

	[Header("Quest")]
	public int currentWofs;
	public int currentHogs;
	public int currentEat;
	public int currentRabbits;
	public int currentLevel;
	public int currentBear;
	public int currentColor;
	public int currentHorse;
	public int currentHunter;
	public int currentChild;
	public int currentFox;
	public int currentStag;
	bool zone_reached;
	public TaskAuxScript task_aux;
	public MissionBox missions;
	public Text TEXTMISS, TEXTMISS2, TEXTINFO;

	[Header("Anim")]
	public string[] stayAnims;
	public Animation anim;
	/// <summary>
	/// Animation code read by AnimUpdate: 0 idle clips, 1 fast move, 2 and 5 and 9 move, 3 roar, 4
	/// attack, 10 NONE, 12 death.
	/// </summary>
	public int animstate;
	Rigidbody rbpl;

	void Awake()
	{

		Instance = this;

		player.transform.position = stPos.position;
		player.transform.rotation = stPos.rotation;

		jumptimer = 0.8f;

		// Keeps the Inspector runSpeed as the full-energy ceiling before UpdateMovement starts
		// overwriting runSpeed.
		maxspeed = runSpeed;

		trforlocalscale = trForward.localScale;

		// Gathered once; Radar reads this array by index. Destroyed animals stay in it and compare
		// equal to null.
		animals = GameObject.FindGameObjectsWithTag("Animal");

		player.GetComponent<Rigidbody>().useGravity = true;

		gm = GetComponent<GameManager>();

		rbpl = player.GetComponent<Rigidbody>();

		animstate = 0;

		eattimer = 1f;
		attacktimer = 0.6f;

		// Saved data is loaded first, and then the four stats start at their maximums.
		gm.LoadPlayerData();
		healthCurrent = healthMax;
		energyCurrent = energyMax;
		foodCurrent = foodMax;
		waterCurrent = waterMax;

		if (gm.playerInfo.PLEVEL <= 1)
		{
			gm.playerInfo.PLEVEL = 1;
		}

		if (healthCurrent <= 0)
		{
			healthCurrent = healthMax;
			energyCurrent = gm.playerInfo.PENERGY;
			foodCurrent = foodMax;

			if (gm.playerInfo.PLEVEL <= 1)
			{
				gm.playerInfo.PLEVEL = 1;
			}
		}

		SetMissions();
	}

	public void SoundPlay(string s)
	{
		Sounder.Instance.Play(s);
	}

	public int GetXP()
	{
		return gm.playerInfo.XP;
	}

	public void SetXP(int x)
	{
		gm.playerInfo.XP = x;
	}

	public int GetPLEVEL()
	{
		return gm.playerInfo.PLEVEL;
	}

	public void SetPLEVEL(int x)
	{
		gm.playerInfo.PLEVEL = x;
	}

	/// <summary>
	/// Respawn: waits 1.2 s for the death clip, starts the red fade, moves the player back to stPos
	/// and refills all four stats. After another 3.5 s it hides the fade image and clears oneDeath,
	/// so a later death can trigger again.
	/// </summary>
	IEnumerator death()
	{
		yield return new WaitForSeconds(1.2f);
		SoundPlay("event");
		FadeDeath.GetComponent<FadeRed>().StartFade();
		yield return new WaitForSeconds(0.1f);
		player.transform.position = stPos.position;
		player.transform.rotation = stPos.rotation;
		healthCurrent = healthMax;
		energyCurrent = energyMax;
		foodCurrent = foodMax;
		waterCurrent = waterMax;
		yield return new WaitForSeconds(3.5f);
		FadeDeath.GetComponent<Image>().enabled = false;
		oneDeath = false;
	}

	/// <summary>
	/// A sprint costs 10 energy and 5 water and doubles speed for 5 s. With less of either, only
	/// the animation code changes. Example: energy 12 and water 5 become 2 and 0.
	/// </summary>
	public void PlayerRun()
	{
		animstate = 8;

		if (energyCurrent >= 10 && waterCurrent >= 5)
		{
			energyCurrent -= 10;
			waterCurrent -= 5;
			speedFocus = 2f;
			speedTimer = 5f;
		}
	}

	/// <summary>
	/// Chooses idle (0) or turning (5) only when the stick is nearly centred vertically and no eat
	/// or attack is running. The turn itself always applies: stick x times turnSpeed times 2
	/// degrees per physics step.
	/// </summary>
	public void RotatePlayer()
	{
		if (eatf == 0f && attackf == 0f && Mathf.Abs(gm.JoyPos.y) < 0.1f)
		{
			if (Mathf.Abs(gm.JoyPos.x) < 0.6f)
			{
				animstate = 0;
			}
			else
			{
				animstate = 5;
			}
		}

		player.transform.Rotate(new Vector3(0, gm.JoyPos.x * turnSpeed * 2f, 0));
	}

	/// <summary>
	/// Three stick bands: above 0.8 moves at 1.5 times runSpeed, between 0 and 0.8 at two thirds,
	/// and below 0 backwards at one third. Example: runSpeed 6, speedFocus 1, y 1 and a 0.02 s step
	/// give 0.18 units. A y of exactly 0.8 matches no band and adds nothing.
	/// </summary>
	public void MovePlayer()
	{
		if (eatf == 0f && attackf == 0f)
		{
			vel = Vector3.zero;
			player.GetComponent<Rigidbody>().useGravity = true;


			if (gm.JoyPos.y > 0.8f)
			{
				animstate = 1;
				vel = vel + transform.forward * runSpeed * 3f / 2f * Time.fixedDeltaTime * gm.JoyPos.y * speedFocus;
			}

			else if (gm.JoyPos.y < 0.8f && gm.JoyPos.y > 0f)
			{
				animstate = 2;
				vel = vel + transform.forward * runSpeed * Time.fixedDeltaTime * gm.JoyPos.y * speedFocus / 1.5f;

			}

			else if (gm.JoyPos.y < 0f)
			{
				animstate = 5;
				vel = vel + transform.forward * runSpeed * Time.fixedDeltaTime * gm.JoyPos.y / 3f * speedFocus;

			}

			player.transform.Translate(vel);
			// Footstep pitch follows effective speed. Example: runSpeed 6, focus 2, base 6 gives 2
			// (the top); runSpeed 2, focus 1 gives 0.33, raised to 0.7.
			move.pitch = Mathf.Clamp((runSpeed * speedFocus) / base_runSpeed, 0.7f, 2f);
		}
	}

	/// <summary>
	/// Costs 5 energy (floored at 0), damages the target right away and lunges the rigidbody
	/// forward at attackSpeed. It is ignored while an eat or attack countdown is running.
	/// </summary>
	public void PlayerAttack()
	{
		if (eatf == 0f && attackf == 0f)
		{
			energyCurrent -= 5;

			if (energyCurrent < 0)
			{
				energyCurrent = 0;
			}

			attackf = attacktimer;

			// With attacktimer at 0.6 the first test passes, so damage lands whenever PTC holds an
			// object tagged Animal.
			if (attackf > 0.2 && PTC.coltag == "Animal" && PTC.colobj != null)
			{
				// An object tagged Animal must carry a Bot component here.
				PTC.colobj.GetComponent<Bot>().Health -= Damage;

			}
			animstate = 4;

			player.GetComponent<Rigidbody>().velocity = player.transform.forward * attackSpeed;
		}
	}

	/// <summary>
	/// Eating and drinking run with no countdown guard. Food or an animal gives 20 food, 8 health
	/// and 3 energy. Anything whose name lacks WheatField also gives 20 XP and is destroyed, so
	/// fields can be eaten again. Update trims the stats to their maximums afterwards.
	/// </summary>
	public void PlayerFood()
	{
		animstate = 3;
		eatf = eattimer;
		if (PTC.coltag == "Animal" || PTC.coltag == "food")
		{
			// Counts toward the mission only inside the task zone, and only for names containing
			// this level's special name.
			if (task_aux.correct_zone && PTC.colobj.name.Contains(task_aux.special_names[gm.playerInfo.LevelCurrent]))
				currentEat++;

			foodCurrent = foodCurrent + 20;
			healthCurrent = healthCurrent + 8;
			energyCurrent = energyCurrent + 3;

			if (!PTC.colobj.name.Contains("WheatField"))
			{
				gm.playerInfo.XP = gm.playerInfo.XP + 20;
				Destroy(PTC.colobj);
			}
			SoundPlay("hit");
		}

		else if (PTC.coltag == "water")
		{

			// River water never runs out; any other water source must have a water_barrel and is
			// used once per drink. Drinking at full water does nothing.
			if (waterCurrent < waterMax)
			{
				if (PTC.colobj.name.Contains("RIVER"))
				{
					waterCurrent = Mathf.Clamp(waterCurrent + 20, 0, waterMax);
					healthCurrent = healthCurrent + 3;
					energyCurrent = energyCurrent + 5;
					SoundPlay("drink");
				}
				else
				{
					PTC.colobj.GetComponent<water_barrel>().Use();

					waterCurrent = Mathf.Clamp(waterCurrent + 20, 0, waterMax);
					healthCurrent = healthCurrent + 3;
					energyCurrent = energyCurrent + 5;
					SoundPlay("drink");

					// Clearing the target hides the food button until the next OnTriggerStay
					// reports the object again.
					eatf = 0f;
					PTC.colobj = null;
					PTC.coltag = null;
				}


			}
			else
			{
				eatf = 0f;
				PTC.colobj = null;
				PTC.coltag = null;
			}
		}
	}

	/// <summary>
	/// Launches the rigidbody toward trJump, scaled by jumpSpeed. AnimUpdate then counts the 1.5 s
	/// lockout down and returns early, so the eat and attack countdowns pause mid-jump.
	/// </summary>
	public void PlayerJump()
	{
		if (jumpf <= 0f)
		{
			isJump = true;
			jumpf = 1.5f;
			player.GetComponent<Rigidbody>().velocity = (trJump.position - player.transform.position) * jumpSpeed;
			anim.CrossFade("Jump");
			animstate = 7;
		}
	}

	public void WINWIN()
	{
		gm.playerInfo.XP = GetXP();

		SoundPlay("event");
		// The GameMenu object must be active when this runs, or Find returns null.
		GameObject.Find("GameMenu").SetActive(false);
		gm.playerInfo.XP = GetXP();
		gm.Win();
	}

	/// <summary>
	/// Called once from Awake; a second call would subscribe another handler to OnZoneReached.
	/// </summary>
	void SetMissions()
	{
		task_aux.SetMission(gm.playerInfo.LevelCurrent);
		task_aux.OnZoneReached += () => { zone_reached = true; };
		if (gm.playerInfo.GameMode == 0)
		{

			// Mission text for levels 1 to 15 in story mode; any other level leaves the text as it
			// was.
			if (gm.playerInfo.LevelCurrent == 1)
				TEXTMISS2.text = TEXTMISS.text = "Eat 1 mouse";
			else if (gm.playerInfo.LevelCurrent == 2)
				TEXTMISS2.text = TEXTMISS.text = "Find and eat 3 eggs";
			else if (gm.playerInfo.LevelCurrent == 3)
				TEXTMISS2.text = TEXTMISS.text = "Kill a rabbit";
			else if (gm.playerInfo.LevelCurrent == 4)
				TEXTMISS2.text = TEXTMISS.text = "Eat 3 chicken eggs at Northern Village";

			else if (gm.playerInfo.LevelCurrent == 5)
				TEXTMISS2.text = TEXTMISS.text = "Kill horse";
			else if (gm.playerInfo.LevelCurrent == 6)
				TEXTMISS2.text = TEXTMISS.text = "Eat 4 mouses";
			else if (gm.playerInfo.LevelCurrent == 7)
				TEXTMISS2.text = TEXTMISS.text = "Kill 3 rabbits";
			else if (gm.playerInfo.LevelCurrent == 8)
				TEXTMISS2.text = TEXTMISS.text = "Kill 2 horses at the Southern Village";
			else if (gm.playerInfo.LevelCurrent == 9)
				TEXTMISS2.text = TEXTMISS.text = "Kill 3 pigs at the river";
			else if (gm.playerInfo.LevelCurrent == 10)
				TEXTMISS2.text = TEXTMISS.text = "Kill 4 chicken at the Eastern Village";
			else if (gm.playerInfo.LevelCurrent == 11)
				TEXTMISS2.text = TEXTMISS.text = "Kill 2 hunters in the Northern Village";
			else if (gm.playerInfo.LevelCurrent == 12)
				TEXTMISS2.text = TEXTMISS.text = "Kill 4 horses at the Eastern Village";
			else if (gm.playerInfo.LevelCurrent == 13)
				TEXTMISS2.text = TEXTMISS.text = "Find a giant egg in the Northern Mountains";
			else if (gm.playerInfo.LevelCurrent == 14)
				TEXTMISS2.text = TEXTMISS.text = "Kill 5 wolfes";
			else if (gm.playerInfo.LevelCurrent == 15)
				TEXTMISS2.text = TEXTMISS.text = "Kill the bear in the Southern Mountains";
		}
		else
		{
			TEXTMISS2.text = TEXTMISS.text = "SURVIVE";
			TEXTINFO.enabled = false;
		}

	}

	/// <summary>
	/// Runs every Play frame. In story mode, health at zero or below means a loss. Each level's
	/// counter is checked against the same target shown in the progress text below, so the two
	/// lists must change together.
	/// </summary>
	void UpdateMissionCheck()
	{
		if (gm.playerInfo.GameMode == 0)
		{
			if (healthCurrent <= 0)
			{
				// Setting stats to 25 stops this branch from firing again on the next frame.
				healthCurrent = 25;
				foodCurrent = 25;
				energyCurrent = 25;
				Destroy(anim);
				gm.Lose();
			}

			if (gm.playerInfo.LevelCurrent == 1 && currentEat >= 1)
				WINWIN();

			else if (gm.playerInfo.LevelCurrent == 2 && currentEat >= 3)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 3 && currentRabbits >= 1)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 4 && currentEat >= 3)
				WINWIN();



			else if (gm.playerInfo.LevelCurrent == 5 && currentHorse >= 1)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 6 && currentEat >= 4)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 7 && currentRabbits >= 3)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 8 && currentHorse >= 2)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 9 && currentHogs >= 3)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 10 && currentEat >= 4)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 11 && currentHunter >= 2)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 12 && currentHorse >= 4)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 13 && currentEat >= 1)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 14 && currentWofs >= 5)
				WINWIN();
			else if (gm.playerInfo.LevelCurrent == 15 && currentBear >= 1)
				WINWIN();




			// The progress text repeats the thresholds of the win checks above.
			if (gm.playerInfo.LevelCurrent == 1)
				TEXTINFO.text = "Completed " + currentEat + "/1";
			else if (gm.playerInfo.LevelCurrent == 2)
				TEXTINFO.text = "Completed " + currentEat + "/3";
			else if (gm.playerInfo.LevelCurrent == 3)
				TEXTINFO.text = "Completed " + currentRabbits + "/1";
			else if (gm.playerInfo.LevelCurrent == 4)
				TEXTINFO.text = "Completed " + currentEat + "/3";



			else if (gm.playerInfo.LevelCurrent == 5)
				TEXTINFO.text = "Completed " + currentHorse + "/1";
			else if (gm.playerInfo.LevelCurrent == 6)
				TEXTINFO.text = "Completed " + currentEat + "/4";
			else if (gm.playerInfo.LevelCurrent == 7)
				TEXTINFO.text = "Completed " + currentRabbits + "/3";
			else if (gm.playerInfo.LevelCurrent == 8)
				TEXTINFO.text = "Completed " + currentHorse + "/2";
			else if (gm.playerInfo.LevelCurrent == 9)
				TEXTINFO.text = "Completed " + currentHogs + "/3";
			else if (gm.playerInfo.LevelCurrent == 10)
				TEXTINFO.text = "Completed " + currentEat + "/4";
			else if (gm.playerInfo.LevelCurrent == 11)
				TEXTINFO.text = "Completed " + currentHunter + "/2";
			else if (gm.playerInfo.LevelCurrent == 12)
				TEXTINFO.text = "Completed " + currentHorse + "/4";
			else if (gm.playerInfo.LevelCurrent == 13)
				TEXTINFO.text = "Completed " + currentEat + "/1";
			else if (gm.playerInfo.LevelCurrent == 14)
				TEXTINFO.text = "Completed " + currentWofs + "/5";
			else if (gm.playerInfo.LevelCurrent == 15)
				TEXTINFO.text = "Completed " + currentBear + "/1";
		}
		else
		{
			TEXTINFO.text = null;
		}
	}

	void Update()
	{

		// Integer percentage. Example: health 25 of 100 gives 25, which is in the low zone; 26 is
		// not.
		if (healthCurrent * 100 / healthMax <= 25)
		{
			inHp.SetBool("LOW", hpCheck > healthCurrent);

			if (hpCheck > healthCurrent)
				hpCheck = healthCurrent;
		}
		else hpCheck = healthCurrent;

		// Runs before UpdateMissionCheck, so in story mode a death both starts the respawn
		// sequence and triggers the loss branch in the same frame.
		if (healthCurrent <= 0 && oneDeath == false)
		{
			oneDeath = true;
			SoundPlay("hit");
			FadeDeath.GetComponent<Image>().enabled = true;
			animstate = 12;
			StartCoroutine(death());
		}

		if (speedTimer > 0)
		{
			speedTimer -= Time.deltaTime;
		}
		else
		{
			speedFocus = 1f;
			speedTimer = 0;
		}

		// The bars are filled before the clamps below, so a stat over its maximum shows as a full
		// bar for one frame.
		barHealth.fillAmount = (float)healthCurrent / healthMax;
		barEnergy.fillAmount = (float)energyCurrent / energyMax;
		barFood.fillAmount = (float)foodCurrent / foodMax;
		barWater.fillAmount = (float)waterCurrent / waterMax;

		// Stat gains elsewhere add freely and rely on these clamps to trim them to their maximums.
		if (healthCurrent > healthMax)
			healthCurrent = healthMax;

		if (energyCurrent > energyMax)
			energyCurrent = energyMax;

		if (foodCurrent > foodMax)
			foodCurrent = foodMax;

		if (waterCurrent > waterMax)
			waterCurrent = waterMax;

		// Stats, animation and missions advance only in the Play state. FixedUpdate gates movement
		// the same way.
		if (gm.gameState == GameManager.GameState.Play)
		{
			UpdateStats();
			AnimUpdate();
			AnimalEvents();
			UpdateMissionCheck();
			UpdateDebug();
		}
	}

	/// <summary>
	/// Shows the eat/drink button only when the target is tagged Animal, food or water and its name
	/// contains FOOD; water targets get the drink sprite.
	/// </summary>
	public void AnimalEvents()
	{
		if (PTC.coltag == "Animal" || PTC.coltag == "food" || PTC.coltag == "water")
		{
			if (PTC.colobj != null && PTC.colobj.name.Contains("FOOD"))
			{
				btnFood.SetActive(true);
				if(PTC.coltag == "water")
				{
					btnFood.GetComponent<Image>().sprite = drink_sprite;
				}
				else
				{
					btnFood.GetComponent<Image>().sprite = eat_sprite;
				}
			}
			else
				btnFood.SetActive(false);
		}
		else
			btnFood.SetActive(false);

	}

	public void AnimUpdate()
	{

		// Footstep audio plays only for the moving codes, while not jumping and with the stick
		// pushed forward.
		move.enabled = (animstate == 9 || animstate == 1 || animstate == 2 || animstate == 5) && !isJump && gm.JoyPos.y > 0;

		if (isJump == true)
		{
			jumpf = jumpf - Time.deltaTime;

			if (jumpf < 0f)
			{
				jumpf = 0f;
				isJump = false;
			}



			return;
		}



		if (inair == false)
		{
			eatf -= Time.deltaTime * 16;
			if (eatf < 0f)
			{
				eatf = 0f;

			}


			// While the attack countdown is positive, the attack clip is forced at normal speed,
			// overriding the stick's choice.
			attackf -= Time.deltaTime;
			if (attackf < 0f)
			{
				attackf = 0f;
			}
			else
			{
				animstate = 4;
				foreach (AnimationState anistate in anim)
				{
					anistate.speed = 1f;
				}
			}

			if (healthCurrent > 0)
			{




				if (animstate == 0)
				{
					if (!anim.IsPlaying("roar") && !anim.IsPlaying("idle") && !anim.IsPlaying("stand"))
					{
						// Starts a random idle clip only when none of roar, idle or stand is
						// playing, so one idle clip finishes before the next is chosen.
						anim.CrossFade(stayAnims[UnityEngine.Random.Range(0, stayAnims.Length)]);
					}

				}


				else if (animstate == 1)
				{

					if (speedTimer > 0)
					{
						anim.CrossFade("move");
					}
					else
					{
						anim.CrossFade("move");
					}
					foreach (AnimationState anistate in anim)
					{
						anistate.speed = 1.3f;
					}
				}
				else if (animstate == 2)
				{
					anim.CrossFade("move");

				}
				else if (animstate == 3)
				{
					foreach (AnimationState anistate in anim)
					{
						anistate.speed = 2.5f;
					}
					anim.CrossFade("roar");

				}
				else if (animstate == 10)
				{
					anim.CrossFade("NONE");

				}
				else if (animstate == 4)
				{
					if (!Sounder.Instance.IsPlaying("attack") && attackf > 0)
					{
						Sounder.Instance.Play("attack");
					}

					anim.CrossFade("attack 1");
				}
				else if (animstate == 5)
					anim.Play("move");


				else if (animstate == 6)
				{
				}

				else if (animstate == 7)
				{
					//прыжок

				}
				else if (animstate == 9)
				{
					anim.Play("move");

				}
			}
			else
			{
				if (animstate == 12)
				{
					anim.Play("death");
				}
			}

		}
	}

	void UpdateStats()
	{

		// trForward is restored to its saved scale every frame and flattened to z 0.01 for one
		// frame about once a second.
		trForward.localScale = trforlocalscale;
		trft += Time.deltaTime;
		if (trft > 1f)
		{
			trft = 0f;
			trForward.localScale = new Vector3(trforlocalscale.x, trforlocalscale.y, 0.01f);
		}


		// Level up when XP exceeds 200 + 200 × level. Example: level 1 needs more than 400 XP. XP
		// then resets to 0, dropping any excess, and at most one level is gained per frame.
		if (gm.playerInfo.XP > 200 + gm.playerInfo.PLEVEL * 200)
		{
			SoundPlay("event");
			gm.playerInfo.PLEVEL = gm.playerInfo.PLEVEL + 1;

			// Ally slots are granted at levels 5, 15, 25, 30, 35 and 50; child slots at 10 and 20.
			if (gm.playerInfo.PLEVEL == 5)
			{
				gm.playerInfo.allyAmount += 1;
			}

			if (gm.playerInfo.PLEVEL == 15)
			{
				gm.playerInfo.allyAmount += 1;
			}

			if (gm.playerInfo.PLEVEL == 25)
			{
				gm.playerInfo.allyAmount += 1;
			}


			if (gm.playerInfo.PLEVEL == 30)
			{
				gm.playerInfo.allyAmount += 1;
			}


			if (gm.playerInfo.PLEVEL == 35)
			{
				gm.playerInfo.allyAmount += 1;
			}


			if (gm.playerInfo.PLEVEL == 50)
			{
				gm.playerInfo.allyAmount += 1;
			}

			//дети
			if (gm.playerInfo.PLEVEL == 10)
			{
				gm.playerInfo.childAmount += 1;

			}
			if (gm.playerInfo.PLEVEL == 20)
			{
				gm.playerInfo.childAmount += 1;

			}

			currentLevel = currentLevel + 1;
			gm.playerInfo.XP = 0;
		}



		// Every 4 s food drops by 2 and water by 1. Each one at zero costs 1 health and a red
		// flash. Example: a maximum of 100 lasts 200 s for food and 400 s for water.
		t += Time.deltaTime;

		if (t > 4f)
		{
			t = 0f;
			foodCurrent = foodCurrent - 2;



			if (foodCurrent <= 0)
			{
				healthCurrent--;
				GameObject.Find("FadeRed").GetComponent<FadeRed>().StartFade();

				foodCurrent = 0;
			}

			inFd.SetBool("LOW", foodCurrent < 2);

			waterCurrent = waterCurrent - 1;




			if (waterCurrent <= 0)
			{
				healthCurrent--;
				GameObject.Find("FadeRed").GetComponent<FadeRed>().StartFade();

				waterCurrent = 0;
			}

			inWt.SetBool("LOW", waterCurrent < 2);


		}

		counterLEVEL.text = gm.playerInfo.PLEVEL.ToString();

	}

	/// <summary>
	/// Called from FixedUpdate, so movement amounts use fixedDeltaTime.
	/// </summary>
	void UpdateMovement()
	{

		//скорость зависимая от запаса энергии(плавно)
		runSpeed = Mathf.Clamp(maxspeed * ((float)energyCurrent / energyMax), 2f, 20f);


		if (gm.JoyPos.x < 0f)
		{
			RotatePlayer();

		}

		else if (gm.JoyPos.x > 0f)
		{

			RotatePlayer();

		}

		// The joystick background is invisible while the stick is centred and at 0.1 alpha
		// otherwise.
		if (gm.JoyPos.x == 0 && gm.JoyPos.y == 0)
		{
			GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1, 1, 1, 0);
		}

		else
		{
			GameObject.Find("SingleJoyBack").GetComponent<GUITexture>().color = new Color(1, 1, 1, 0.1f);
		}

		MovePlayer();



		if (gm.JoyPos.y == 0f && gm.JoyPos.x == 0f && eatf == 0f)
		{
			animstate = 0;
		}


		// With the stick centred, energy regains 2 every 0.15 s (about 13 per second). With a
		// forward push above 0.5 it loses 2 per second. Other stick positions leave it unchanged,
		// while the timer keeps counting.
		tenergy += Time.deltaTime;
		if (gm.JoyPos.y == 0 && gm.JoyPos.x == 0f)
		{
			if (tenergy > 0.15f)
			{
				tenergy = 0f;

				energyCurrent += 2;

				if (energyCurrent >= energyMax)
				{
					energyCurrent = energyMax;
				}
			}


		}
		else
			if (gm.JoyPos.y > 0.5f)
		{
			if (tenergy > 1f)
			{
				tenergy = 0f;
				energyCurrent -= 2;

				if (energyCurrent <= 0)
				{
					energyCurrent = 0;
				}

			}
		}

	}

	void UpdateDebug()
	{

	}

	public void FixedUpdate()
	{

		if (gm.gameState == GameManager.GameState.Play)
		{
			UpdateMovement();

		}

	}

	/// <summary>
	/// Editor context-menu helper: puts the player 3 units right of an allyScript object and sets
	/// level 35 with 10 allies and 10 children.
	/// </summary>
	[ContextMenu("TestBreed")]
	public void TestBreed()
	{
		var x = FindObjectOfType<allyScript>();
		player.transform.position = x.transform.position + Vector3.right * 3;
		gm.playerInfo.PLEVEL = 35;
		gm.playerInfo.allyAmount = 10;
		gm.playerInfo.childAmount = 10;
	}
}
