// The host program: starts the game in the menu and passes the user's input in, one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Setting the path drops any keys already cached, so the first read of a preference loads this
// file; a missing file just gives no preferences.
PlayerPrefs.path = "prefs.txt";
Scenes.Register();
// LoadScene only marks the scene as pending. The Frame call below builds it, wakes its objects
// once the build is over, and runs their first Start and Update.
Host.LoadScene("menu");
Host.Frame();
Console.WriteLine("Commands: frames N | joy X Y | click NAME | tap | key K | menu ITEM | show");

string line;
while ((line = Console.ReadLine()) != null)
{
	// Empty entries are dropped, so extra spaces do no harm. A blank line gives an empty array,
	// which is skipped.
	string[] a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (a.Length == 0) continue;
	// Arguments are parsed with the invariant culture, so 0.5 is read with a dot on any machine; a
	// missing or non-numeric argument throws.
	float Num(int i) => float.Parse(a[i], CultureInfo.InvariantCulture);
	switch (a[0])
	{
		case "frames":
			// The count is truncated, so frames 2.7 runs two frames.
			for (int i = 0; i < (int)Num(1); i++) Host.Frame();
			break;
		case "joy":
			// Only the joystick value is set and no frame runs, so its effect shows after the next
			// frames command.
			if (Host.scene == "game") GameManager.Instance.SetJoy(new Vector2(Num(1), Num(2)));
			else Console.WriteLine("no joystick outside the game");
			break;
		case "click":
			// A scene load asked for by the click waits for the Frame that follows, which loads it
			// before anything else.
			if (Host.Press(a[1])) Host.Frame();
			else Console.WriteLine("no active button " + a[1]);
			break;
		case "tap":
			// Frame clears mouseUp at its end, so only one frame sees the release.
			Input.mouseUp = true;
			Host.Frame();
			break;
		case "key":
			// Key names are matched ignoring case, so key space gives KeyCode.Space; an unknown
			// name throws.
			Input.key = Enum.Parse<KeyCode>(a[1], true);
			Host.Frame();
			break;
		case "menu":
			// The method runs at once, with no frame after it.
			if (!Host.ContextMenu(a[1])) Console.WriteLine("no command " + a[1]);
			break;
		case "show":
			Show();
			break;
		default:
			Console.WriteLine("unknown command " + a[0]);
			break;
	}
}
// Preferences are written only here, once input ends.
PlayerPrefs.Save();

static void Show()
{
	if (Host.scene == "menu")
	{
		MenuManager mm = UnityEngine.Object.FindObjectOfType<MenuManager>();
		Console.WriteLine("scene menu, panel " + (mm.modes.activeSelf ? "modes" : "levels") + (mm.textLoading.activeSelf ? ", loading" : ""));
		// Buttons are numbered from 1, matching the level each one loads: the first prints as 1
		// followed by its sprite name.
		Console.WriteLine("levels: " + string.Join(" ", mm.level_buttons.Select((b, i) => (i + 1) + ":" + b.sprite.name)));
		return;
	}
	GameManager gm = GameManager.Instance;
	PlayerController pc = PlayerController.Instance;
	GameManager.PlayerData p = gm.playerInfo;
	Console.WriteLine("scene game, state " + gm.gameState + ", level " + p.LevelCurrent + ", " + (p.GameMode == 0 ? "campaign" : "survival"));
	Console.WriteLine("mission: " + pc.TEXTMISS.text + (pc.TEXTINFO.enabled ? " | " + pc.TEXTINFO.text : ""));
	Console.WriteLine("health " + pc.healthCurrent + "/" + pc.healthMax + ", energy " + pc.energyCurrent + "/" + pc.energyMax
		+ ", food " + pc.foodCurrent + "/" + pc.foodMax + ", water " + pc.waterCurrent + "/" + pc.waterMax + (pc.inHp.GetBool("LOW") ? ", low health warning" : ""));
	// The XP target shown is 200 plus 200 for each player level, so player level 2 shows XP out of
	// 600.
	Console.WriteLine("xp " + p.XP + "/" + (200 + p.PLEVEL * 200) + ", player level " + p.PLEVEL + ", gold " + p.xpCurrency
		+ ", allies " + p.allyAmount + ", children " + p.childAmount);
	Transform t = pc.player.transform;
	Console.WriteLine("player at " + t.position + " heading " + Mathf.RoundToInt(t.eulerAngles.y) + ", mouth touches "
		+ (pc.PTC.colobj != null ? pc.PTC.colobj.name + " (" + pc.PTC.coltag + ")" : "nothing"));
	// Every object tagged Animal that has a Bot is listed, so the wizards, which Scenes also tags
	// Animal, appear here too.
	foreach (Bot b in GameObject.FindGameObjectsWithTag("Animal").Select(g => g.GetComponent<Bot>()).Where(b => b != null))
		Console.WriteLine("  " + b.name + " at " + b.transform.position + ", health " + b.Health + "/" + b.HealthMax + (b.Agressive ? ", aggressive" : ""));
	foreach (allyScript s in new[] { "Companion", "WildHorse" }.Select(GameObject.Find).Where(g => g != null).Select(g => g.GetComponent<allyScript>()))
		Console.WriteLine("  " + s.name + (s.isAlly ? " (companion)" : " (wild)") + " at " + s.transform.position);
	GameObject tutorial = GameObject.Find("Tutorial");
	if (tutorial != null)
	{
		Console.WriteLine("tutorial: " + tutorial.GetComponent<TutorialController>().message.text);
		return;
	}
	// The first active screen wins, checked in the order win, lose, pause, then the in-game menu;
	// with none of them the screen is the game.
	string screen = gm.screenWin.activeSelf ? "win, gold " + gm.win_gold.text : gm.screenLose.activeSelf ? "lose"
		: gm.screenPause.activeSelf ? "pause" : GameObject.Find("InGameMenu") != null ? "menu" : "game";
	// A button is listed only when it is found and interactable, and Eat also shows its sprite's
	// name.
	Console.WriteLine("screen: " + screen + ", buttons: " + string.Join(" ", new[] { "Eat", "Attack", "Jump", "Run", "Pause", "WhaleMenu",
		"Resume", "PauseMenu", "MoreGames", "Next", "WinMenu", "Restart", "LoseMenu", "Close", "Upgrades", "BuyHealth", "BuyEnergy", "BuyFood", "BuyWater" }
		.Select(GameObject.Find).Where(g => g != null && g.GetComponent<Button>().interactable).Select(g => g.name
		+ (g.name == "Eat" ? "(" + g.GetComponent<Image>().sprite.name + ")" : ""))));
	// The shop is listed only on the in-game menu screen. Each slider value is shown times ten, so
	// 0.3 prints as 3/10.
	if (screen == "menu")
		Console.WriteLine("shop: " + string.Join(", ", new[] { "Health", "Energy", "Food", "Water" }.Select(s => GameObject.Find(s + "Upgrade").GetComponent<UpgradeItem>())
			.Select(u => u.name.Replace("Upgrade", "") + " " + u.slider.value * 10 + "/10 price " + u.price_label.text)));
}
