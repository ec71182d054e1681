// The host's part: builds the "menu" and "game" scenes that the scripts expect, wired as the editor
// would wire them, with blank placeholder art and sound.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene builders: Register hands Menu and Game to Host, which runs one of them inside its scene
/// load. This happens after the old scene's objects are gone and while Activate is held back, so
/// objects can be wired in any order and no Awake or OnEnable runs until the builder returns.
/// </summary>
public static class Scenes
{
	/// <summary>Every sound name that the scripts play.</summary>
	public static readonly string[] Sounds = { "event", "get_goins", "hit", "drink", "attack", "small_animal_attack", "pig_attack",
		"wolf_attack", "big_animal_attack", "horse_attack", "big_animal_dei", "pig_hit", "smal_animal_die", "wizard_death" };

	/// <summary>
	/// Names of the animal prefabs that Prefabs registers; Resources.Load finds each by this name.
	/// </summary>
	public static readonly string[] Bots = { "BotBear", "BotWolf", "BotFox", "BotStag", "BotBoar", "BotHorse", "BotMouse", "BotRabbit" };

	public static void Register()
	{
		// These must be set before a scene is built, because Game builds the store link from
		// bundleIdentifier.
		Application.companyName = "FensaZo";
		Application.bundleIdentifier = "com.example.animalsurvival";
		Host.AddScene("menu", Menu);
		Host.AddScene("game", Game);
	}

	/// <summary>
	/// The position is set after parenting, so it is relative to the parent.
	/// </summary>
	static GameObject Obj(string name, GameObject parent, float x, float y, float z, string tag = "Untagged")
	{
		var g = new GameObject(name) { tag = tag };
		if (parent != null) g.transform.SetParent(parent.transform);
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static GameObject UI(string name, GameObject parent, bool active = true)
	{
		var g = new GameObject(name);
		g.AddComponent<RectTransform>();
		if (parent != null) g.transform.SetParent(parent.transform);
		// The active flag is set last, after parenting. While a scene is built Host.Activate does
		// nothing, so an object made active here is woken only when the build is over.
		g.SetActive(active);
		return g;
	}

	static Text Label(string name, GameObject parent, string text = "")
	{
		Text t = UI(name, parent).AddComponent<Text>();
		t.text = text;
		return t;
	}

	/// <summary>
	/// With a null click the button starts with no listener; callers add their own, as the Rate and
	/// MoreGames buttons do, or leave it without one.
	/// </summary>
	static Button Btn(string name, GameObject parent, Action click, bool active = true)
	{
		GameObject g = UI(name, parent, active);
		g.AddComponent<Image>();
		Button b = g.AddComponent<Button>();
		if (click != null) b.onClick.AddListener(click);
		return b;
	}

	/// <summary>
	/// Host treats every collider as a sphere of this radius at the object's world position.
	/// Triggers get trigger messages, and solid pairs get a collision message.
	/// </summary>
	static Collider Col(GameObject g, float radius, bool trigger = false)
	{
		Collider c = g.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = trigger;
		return c;
	}

	static void Menu()
	{
		GameObject canvas = UI("Canvas", null);
		MenuManager mm = new GameObject("MenuManager").AddComponent<MenuManager>();
		// Fifteen levels, matching the fifteen level buttons built below.
		mm.playerInfo.LevelMax = 15;
		mm.not = Host.Prefab(new GameObject("not"));
		mm.completed = new Sprite { name = "completed" };
		mm.opened = new Sprite { name = "opened" };

		mm.modes = UI("Modes", canvas);
		Btn("Survival", mm.modes, mm.LoadSurvival);
		// The lambda reads mm.lvls only when the button is clicked, so it does not matter that
		// lvls is assigned further down.
		Btn("Levels", mm.modes, () => { mm.modes.SetActive(false); mm.lvls.SetActive(true); });
		foreach (string name in new[] { "Rate", "MoreGames" })
		{
			Button b = Btn(name, mm.modes, null);
			BtnUrl url = b.gameObject.AddComponent<BtnUrl>();
			// The same BtnUrl script serves both buttons, and this flag tells them apart.
			url.isMoreGames = name == "MoreGames";
			b.onClick.AddListener(url.OpenGameURL);
		}

		mm.lvls = UI("LevelList", canvas);
		mm.level_buttons = new Image[15];
		var locked = new Sprite { name = "locked" };
		for (int i = 1; i <= 15; i++)
		{
			// The loop variable is copied so each lambda keeps its own number; capturing i
			// directly would make every button load 16, its value after the loop.
			int level = i;
			Image img = Btn("Level" + i, mm.lvls, () => mm.LoadLevel(level)).GetComponent<Image>();
			// All buttons start with one shared locked sprite, and Show prints these sprite names.
			img.sprite = locked;
			mm.level_buttons[i - 1] = img;
		}
		mm.textLoading = Label("Loading", canvas, "Loading...").gameObject;
		mm.textLoading.SetActive(false);
	}

	static AudioSource Sound(GameObject g, string clip)
	{
		AudioSource s = g.AddComponent<AudioSource>();
		// The clip is named after the sound because Sounder.Play and IsPlaying find sources by
		// clip name.
		s.clip = new AudioClip { name = clip };
		return s;
	}

	static HealthIndicator Bar(GameObject owner, Bot bot)
	{
		// The bar floats 2 units above its owner, has Fill and Empty children, and takes health
		// from the bot it is given.
		HealthIndicator h = Obj("HealthBar", owner, 0, 2, 0).AddComponent<HealthIndicator>();
		h.botc = bot;
		h.ind = Obj("Fill", h.gameObject, 0, 0, 0).transform;
		h.indb = Obj("Empty", h.gameObject, 0, 0, 0).transform;
		return h;
	}

	/// <summary>An animal as its prefab holds it; cowards flee when hurt, the others turn on the player.</summary>
	public static BotController Animal(string name, GameObject parent, float x, float z)
	{
		GameObject g = Obj(name, parent, x, 0, z, "Animal");
		Col(g, 0.8f);
		BotController b = g.AddComponent<BotController>();
		b.anim = g.AddComponent<Animation>();
		b.head = Obj("head", g, 0, 0.5f, 1f);
		// Bear, wolf and horse count as big. Health is 100 for the bear, 50 for the wolf and
		// horse, 15 for the mouse and rabbit, and 30 for the fox, stag and boar. Big animals move
		// at 1.2 and the rest at 0.8.
		bool big = name == "BotBear" || name == "BotWolf" || name == "BotHorse";
		b.healthMax = name == "BotBear" ? 100 : big ? 50 : name == "BotMouse" || name == "BotRabbit" ? 15 : 30;
		b.speedAnimal = big ? 1.2f : 0.8f;
		// Mouse, rabbit, stag and horse are the cowards, so the horse is both big and a coward.
		b.cower = name == "BotMouse" || name == "BotRabbit" || name == "BotStag" || name == "BotHorse";
		b.distToFollow = 20;
		b.distToAttack = 2.5f;
		b.food = true;
		Bar(g, b);
		return b;
	}

	static GameObject Food(string name, GameObject parent, float x, float z, string tag = "food", float radius = 0.5f)
	{
		GameObject g = Obj(name, parent, x, 0, z, tag);
		// Water gets a trigger collider, so the player can move into it; every other tag gets a
		// solid one.
		Col(g, radius, tag == "water");
		return g;
	}

	static void Prefabs()
	{
		// Each animal is built with no parent and then taken out of the scene as a prefab, so only
		// copies made from it live in the world.
		foreach (string name in Bots) Host.Prefab(Animal(name, null, 0, 0).gameObject);
		GameObject egg = Food("FOOD1_Egg", null, 0, 0);
		// The egg prefab is food that also carries a BotController with 10 health.
		BotController eggBot = egg.AddComponent<BotController>();
		eggBot.anim = egg.AddComponent<Animation>();
		eggBot.healthMax = 10;
		Host.Prefab(egg);
	}

	static void Game()
	{
		// Prefabs are registered first, before any script can ask Resources.Load for them.
		Prefabs();
		GameObject gmObj = new GameObject("GameManager");
		GameManager gm = gmObj.AddComponent<GameManager>();
		PlayerController pc = gmObj.AddComponent<PlayerController>();

		// The player: body, mouth and back triggers ahead and behind, camera following.
		GameObject player = Obj("Player", null, 0, 0, 0, "Player");
		player.layer = 12;
		player.AddComponent<Rigidbody>();
		Col(player, 0.5f);
		gm.PL = pc.player = player;
		pc.anim = player.AddComponent<Animation>();
		pc.move = Sound(player, "move");
		pc.stayAnims = new[] { "idle", "stand" };
		// The mouth trigger sits 1.5 ahead and the back trigger 1.5 behind, each with radius 1.
		// Added to the body's 0.5, the radii sum to exactly 1.5, and Host counts only pairs that
		// are strictly closer, so neither trigger ever touches the player's own body.
		pc.PTC = Obj("PlayerTriggerCollider", player, 0, 0, 1.5f).AddComponent<PlayerTriggerCollider>();
		pc.PTCBack = Obj("PlayerTriggerBack", player, 0, 0, -1.5f).AddComponent<PlayerTriggerCollider>();
		foreach (PlayerTriggerCollider t in new[] { pc.PTC, pc.PTCBack })
		{
			t.gameObject.layer = 12;
			Col(t.gameObject, 1f, true);
		}
		pc.trForward = Obj("trForward", player, 0, 0, 1).transform;
		pc.trCenter = player.transform;
		pc.trJump = Obj("trJump", player, 0, 2, 1).transform;
		// The camera rides 3 up and 6 behind the player. sqrDist is a squared distance, so 2500
		// means 50 units.
		Optimizer opt = Obj("Camera", player, 0, 3, -6).AddComponent<Optimizer>();
		opt.on = true;
		opt.gtag = "Tree";
		opt.sqrDist = 2500;
		opt.steps = 3;
		pc.stPos = Obj("StartPoint", null, 0, 0, 0).transform;
		pc.runSpeed = pc.base_runSpeed = 6;
		pc.speedFocus = 1;
		pc.turnSpeed = 3;
		pc.attackSpeed = 4;
		pc.jumpSpeed = 3;
		pc.Damage = 10;

		var init = new GameObject("Init").AddComponent<Init>();
		// The Sounder object is a prefab, and one AudioSource for each name in Sounds, in that
		// order, is added to it; Init receives it through prefs.
		GameObject sounder = Host.Prefab(new GameObject("Sounder"));
		sounder.AddComponent<Sounder>().sounds = Array.ConvertAll(Sounds, s => Sound(sounder, s));
		init.prefs = new[] { sounder };

		// The HUD.
		GameObject canvas = UI("Canvas", null);
		GameObject hud = UI("GameMenu", canvas);
		gm.screenGame = hud;
		// Each stat bar gets its own Animator, passed out to the PlayerController; Show reads the
		// health bar's LOW flag.
		Image StatBar(string name, out Animator low)
		{
			Image img = UI(name, hud).AddComponent<Image>();
			low = img.gameObject.AddComponent<Animator>();
			return img;
		}
		pc.barHealth = StatBar("HealthBar", out pc.inHp);
		pc.barEnergy = StatBar("EnergyBar", out pc.ibEn);
		pc.barFood = StatBar("FoodBar", out pc.inFd);
		pc.barWater = StatBar("WaterBar", out pc.inWt);
		gm.xpBar = UI("XPBar", hud).AddComponent<Image>();
		gm.CurrencyText = Label("Gold", hud);
		pc.counterLEVEL = Label("Level", hud);
		pc.TEXTMISS = Label("Mission", hud);
		pc.TEXTINFO = Label("Progress", hud);
		pc.eat_sprite = new Sprite { name = "eat" };
		pc.drink_sprite = new Sprite { name = "drink" };
		pc.btnFood = Btn("Eat", hud, pc.PlayerFood, false).gameObject;
		GameObject attack = Btn("Attack", hud, pc.PlayerAttack).gameObject;
		GameObject jump = Btn("Jump", hud, pc.PlayerJump).gameObject;
		// cd is declared before the Run lambda and assigned after it. The lambda reads it only
		// when clicked, and by then it holds the cooldown script.
		btnCd cd = null;
		GameObject run = Btn("Run", hud, () => { pc.PlayerRun(); cd.SetTimer(5); }).gameObject;
		cd = UI("RunCooldown", run).AddComponent<btnCd>();
		cd.gameObject.AddComponent<Image>();
		cd.energy = 10;
		cd.water = 5;
		// Buttons run right to left, 110 apart, at y -260: Attack at 560, Jump at 450, Run at 340
		// and Eat at 230.
		float x = 560;
		foreach (GameObject b in new[] { attack, jump, run, pc.btnFood })
		{
			b.transform.localPosition = new Vector3(x, -260, 0);
			x -= 110;
		}
		canvas.AddComponent<Resizer>().btn = new[] { attack, jump, run, pc.btnFood };
		GameObject pauseScreen = UI("PauseScreen", canvas, false);
		gm.screenPause = pauseScreen;
		// Pause and Resume mirror each other. One hides the HUD and shows the pause screen, the
		// other does the reverse, and each also sets the GameManager state.
		Btn("Pause", hud, () => { gm.ChangeState("Pause"); hud.SetActive(false); pauseScreen.SetActive(true); });
		Radar radar = UI("Radar", hud).AddComponent<Radar>();
		radar.gr = new GameObject[12];
		for (int i = 0; i < radar.gr.Length; i++)
		{
			radar.gr[i] = UI("Blip" + i, radar.gameObject);
			radar.gr[i].AddComponent<Image>();
		}
		Image fade = UI("FadeRed", canvas).AddComponent<Image>();
		// Zero alpha keeps the red overlay invisible at first.
		fade.color = new Color(1, 0, 0, 0);
		FadeRed red = fade.gameObject.AddComponent<FadeRed>();
		red.intensity = 0.5f;
		red.speed = 1;
		Image death = UI("FadeDeath", canvas).AddComponent<Image>();
		death.color = new Color(1, 0, 0, 0);
		// The death overlay starts disabled and fades more fully and more slowly than the hurt
		// overlay: intensity 1 at speed 0.3, against 0.5 at speed 1.
		death.enabled = false;
		FadeRed deathFade = death.gameObject.AddComponent<FadeRed>();
		deathFade.intensity = 1;
		deathFade.speed = 0.3f;
		pc.FadeDeath = death.gameObject;
		UI("SingleJoyBack", canvas).AddComponent<GUITexture>();
		TutorSc hint = UI("Hint", canvas).AddComponent<TutorSc>();
		hint.label = hint.gameObject.AddComponent<Text>();
		hint.label.text = "Find food and water to survive";

		// The in-game menu: mission, gold and the upgrade shop; ShowHide shows Close and the backdrop with it.
		GameObject panel = UI("InGameMenu", canvas, false);
		UpgradeBox box = panel.AddComponent<UpgradeBox>();
		// This button's RectTransform goes to the tutorial controller below, along with the
		// Upgrades button's.
		RectTransform whale = (RectTransform)Btn("WhaleMenu", hud, () => { box.Show(); gm.ChangeState("Pause"); }).transform;
		pc.TEXTMISS2 = Label("MenuMission", panel);
		Text gold = Label("MenuGold", panel);
		// moneyview writes into the very label it sits on.
		gold.gameObject.AddComponent<moneyview>().text = gold;
		RectTransform upgrades = (RectTransform)Btn("Upgrades", panel, box.Show).transform;
		box.gold = Label("ShopGold", panel);
		box.crit = UI("Crit", panel).AddComponent<Image>();
		box.crit_locked = new Sprite { name = "crit locked" };
		box.crit_unlocked = new Sprite { name = "crit unlocked" };
		// type is the stat index that IncreaseType receives, 0 to 3 in StatType order. The object
		// is named after the stat plus Upgrade, which is the name Show looks up.
		UpgradeItem Item(string stat, int type)
		{
			UpgradeItem item = UI(stat + "Upgrade", panel).AddComponent<UpgradeItem>();
			item.slider = item.gameObject.AddComponent<Slider>();
			item.price_label = Label("Price", item.gameObject);
			item.button = Btn("Buy" + stat, item.gameObject, () => box.IncreaseType(type)).gameObject;
			return item;
		}
		box.health = Item("Health", 0);
		box.energy = Item("Energy", 1);
		box.hunger = Item("Food", 2);
		box.o2 = Item("Water", 3);
		ShowHide showHide = canvas.AddComponent<ShowHide>();
		showHide.menu = new[] { panel };
		// Close and Backdrop start inactive. Close also hides the panel and sets the state back to
		// Play.
		showHide.btn1 = Btn("Close", canvas, () => { panel.SetActive(false); gm.ChangeState("Play"); }, false).gameObject;
		showHide.btn2 = UI("Backdrop", canvas, false);

		// Pause, win and lose screens.
		Btn("Resume", pauseScreen, () => { pauseScreen.SetActive(false); hud.SetActive(true); gm.ChangeState("Play"); });
		// The pause and lose menu buttons pass 0 to LoadMenu, and the win one passes 1.
		Btn("PauseMenu", pauseScreen, () => gm.LoadMenu(0));
		// Built from the bundle identifier that Register sets before this scene is built.
		gm.gameURL = "market://details?id=" + Application.bundleIdentifier;
		Btn("MoreGames", pauseScreen, () => gm.OpenGameURL(gm.gameURL));
		gm.screenWin = UI("WinScreen", canvas, false);
		gm.win_gold = Label("WinGold", gm.screenWin);
		Btn("Next", gm.screenWin, gm.LevelNext);
		Btn("WinMenu", gm.screenWin, () => gm.LoadMenu(1));
		gm.screenLose = UI("LoseScreen", canvas, false);
		Btn("Restart", gm.screenLose, gm.LevelRestart);
		Btn("LoseMenu", gm.screenLose, () => gm.LoadMenu(0));

		// The tutorial overlay, shown by GameManager until it has been completed once.
		GameObject tutorial = UI("Tutorial", canvas, false);
		TutorialController tc = tutorial.AddComponent<TutorialController>();
		gm.totObj = tc;
		tc.window = (RectTransform)UI("Window", tutorial).transform;
		tc.popup = (RectTransform)UI("Popup", tc.window.gameObject).transform;
		tc.message = Label("Message", tc.popup.gameObject);
		tc.arrow = (RectTransform)UI("Arrow", tutorial).transform;
		tc.clicker = Btn("Clicker", tutorial, null);
		tc.whale_menu = whale;
		tc.upgrages = upgrades;
		tc.arrow_values = new Vector3[16];
		// The sixteen arrow values step 50 along x from -400, all at y -200, with z cycling
		// through 0, 90, 180 and 270; for example, i = 5 gives (-150, -200, 90).
		for (int i = 0; i < 16; i++) tc.arrow_values[i] = new Vector3(-400 + 50 * i, -200, 90 * (i % 4));
		tc.popup_positions = new[] { new Vector2(0, 150), new Vector2(0, -150) };

		// Mission zones and the names that the eating missions count.
		TaskAuxScript task = new GameObject("TaskAux").AddComponent<TaskAuxScript>();
		pc.task_aux = task;
		// One name for each level, 0 to 15, matched against parts of object names such as
		// FOOD_Mouse and FOOD_Chiken placed below.
		task.special_names = new[] { "FOOD", "Mouse", "Egg", "Rabbit", "Egg", "Horse", "Mouse", "Rabbit", "Horse", "Boar", "Chiken",
			"Wizard", "Horse", "GiantEgg", "Wolf", "Bear" };
		// TaskAuxScript compares squared distance, so a radius of 15 means within 225 squared
		// units.
		task.radius = 15;
		Transform north = Obj("NorthernVillage", null, 0, 0, 60).transform, south = Obj("SouthernVillage", null, 0, 0, -60).transform;
		Transform east = Obj("EasternVillage", null, 60, 0, 0).transform;
		GameObject river = Food("RIVER_FOOD", null, 0, -5, "water", 1.5f);
		// Entries left null mark levels without a zone, and SetMission keeps correct_zone true for
		// those. The villages stand 60 units from the start and the mountains 100.
		task.zones = new Transform[16];
		task.zones[4] = task.zones[11] = north;
		task.zones[8] = south;
		task.zones[9] = river.transform;
		task.zones[10] = task.zones[12] = east;
		task.zones[13] = Obj("NorthernMountains", null, 0, 0, 100).transform;
		task.zones[15] = Obj("SouthernMountains", null, 0, 0, -100).transform;

		// The world near the start: food and water all round, 5 units away.
		Food("FOOD_Egg", null, 0, 5);
		Food("FOOD_Mouse", null, 4.33f, 2.5f);
		Food("WheatFieldFOOD", null, 4.33f, -2.5f, "food", 1f).AddComponent<wheat_field>();
		GameObject barrel = Food("Barrel_FOOD", null, -4.33f, -2.5f, "water");
		barrel.AddComponent<MeshRenderer>();
		barrel.AddComponent<water_barrel>();
		// Three eggs at x -3, 0 and 3 stand by the Northern Village at z 60, and the four chickens
		// below stand at x 58 to 64 by the Eastern Village.
		for (int i = 0; i < 3; i++) Food("FOOD_Egg", null, -3 + 3 * i, 62);
		for (int i = 0; i < 4; i++) Food("FOOD_Chiken", null, 58 + 2 * i, 2);
		Food("FOOD_GiantEgg", null, 0, 100, "food", 1f);

		GameObject bots = new GameObject("_Bots");
		// The rabbit stands on the same circle of radius 5 and does not move.
		Animal("BotRabbit", bots, -4.33f, 2.5f).movable = false;
		Animal("BotWolf", bots, -15, 15);

		GameObject spawns = new GameObject("_Spawns");
		SpawnBotInit spawner = spawns.AddComponent<SpawnBotInit>();
		spawner.dist = 10000;
		spawner.step = 2;
		// Five spawn points, each 40 to about 50 units from the start, and each with a renderer, a
		// mesh filter and a SpawnBot script.
		foreach (Vector3 p in new[] { new Vector3(0, 0, 40), new Vector3(40, 0, 0), new Vector3(0, 0, -45), new Vector3(-45, 0, 0), new Vector3(35, 0, 35) })
		{
			GameObject s = Obj("SpawnBot", spawns, p.x, p.y, p.z);
			s.AddComponent<MeshRenderer>();
			s.AddComponent<MeshFilter>();
			s.AddComponent<SpawnBot>();
		}

		// Hunters in the Northern Village, shown while the player is near.
		GameObject wizards = Obj("Wizards", null, 0, 0, 60);
		// The wizards' parent starts inactive. WizardsSpawn, with a trigger of radius 25 at the
		// same spot, is given it as parent.
		wizards.SetActive(false);
		WizardsSpawn ws = Obj("WizardZone", null, 0, 0, 60).AddComponent<WizardsSpawn>();
		Col(ws.gameObject, 25, true);
		ws.parent = wizards;
		ws.respawn_time = 10;
		ws.wizards = new Wizard[2];
		for (int i = 0; i < 2; i++)
		{
			// Wizards are tagged Animal like the animals and stand at x -3 and 3 under a parent at
			// (0, 0, 60).
			GameObject g = Obj("Wizard" + i, wizards, -3 + 6 * i, 0, 0, "Animal");
			Col(g, 0.6f);
			g.AddComponent<Rigidbody>();
			Wizard w = g.AddComponent<Wizard>();
			w.anim = g.AddComponent<Animator>();
			// Setting the Attack trigger on this Animator sends CastEnable to every script on the
			// wizard.
			w.anim.events["CastEnable"] = "Attack";
			w.attack_cd = 2;
			w.mobility = 0.5f;
			w.speed = 2;
			w.rotationSpeed = 5;
			w.findRadius = 15;
			w.attackRadius = 3;
			w.delay = 0.5f;
			Bar(g, w);
			ws.wizards[i] = w;
		}

		// A companion that follows the player, and a wild animal that wanders.
		foreach (string name in new[] { "Companion", "WildHorse" })
		{
			bool ally = name == "Companion";
			// The companion starts at (3, 0, -3) tagged ally, and the wild horse at (-15, 0, -15)
			// tagged neutral.
			GameObject g = Obj(name, null, ally ? 3 : -15, 0, ally ? -3 : -15, ally ? "ally" : "neutral");
			Col(g, 0.6f);
			g.AddComponent<Rigidbody>();
			allyScript a = g.AddComponent<allyScript>();
			a.isAlly = ally;
			a.anim = g.AddComponent<Animation>();
			a.stayAnims = new[] { "idle", "stand" };
			a.turnSpeed = 30;
			a.damage = 5;
			a.plane = Obj("Plane", g, 0, 0, 0);
			// The companion gets a second, trigger collider of radius 8 besides its solid 0.6 one;
			// Host never pairs two colliders of the same object.
			if (ally) Col(g, 8, true);
		}

		// Trees that the camera's Optimizer hides far away, and the animals' borders and hazards.
		foreach (Vector3 p in new[] { new Vector3(15, 0, 15), new Vector3(25, 0, 25), new Vector3(-40, 0, 10), new Vector3(0, 0, -60), new Vector3(-70, 0, 0), new Vector3(90, 0, 90) })
			Obj("Tree", null, p.x, p.y, p.z, "Tree");
		// All three are triggers: a BotBorder at x 30, an untagged Rock_BLOCK at x -30 and a Pit
		// tagged DeadForAnimal at z -30.
		Col(Obj("BotBorder", null, 30, 0, 0, "BotBorder"), 3, true);
		Col(Obj("Rock_BLOCK", null, -30, 0, 0), 2, true);
		Col(Obj("Pit", null, 0, 0, -30, "DeadForAnimal"), 2, true);
	}
}
