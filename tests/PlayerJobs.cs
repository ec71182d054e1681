/*
 * Drives the game through menu clicks, counted frames and direct edits of the gm and pc state,
 * then checks the rules a player meets: level unlocking, campaign versus survival start, stats,
 * eating and drinking, movement, death, experience levels, winning and the upgrade shop. Every
 * test first calls Load or StartGame, so PlayerPrefs written before that call act as saved
 * progress. Fields changed on gm or pc afterwards are usually checked only after a Frames call,
 * which lets the game's per-frame code react to them.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerJobs : Play
{
	/// <summary>
	/// Looks the menu controller up anew on each call, because a scene load replaces the object.
	/// </summary>
	static MenuManager Menu() { return Object.FindObjectOfType<MenuManager>(); }

	/// <summary>
	/// LevelCurrent 3 yields two completed buttons, an opened third and a locked fourth. The "lvls"
	/// flag opens the level list instead of the mode panel and is reset to 0 once used.
	/// </summary>
	[Fact]
	public void MenuMarksLevelsAndOpensTheAskedPanel()
	{
		PlayerPrefs.SetInt("LevelCurrent", 3);
		PlayerPrefs.SetInt("lvls", 1);
		Load("menu");
		Assert.Equal(new[] { "completed", "completed", "opened", "locked" }, System.Array.ConvertAll(Menu().level_buttons[..4], b => b.sprite.name));
		Assert.True(Find("LevelList") != null);
		Assert.True(Find("Modes") == null);
		Assert.Equal(0, PlayerPrefs.GetInt("lvls"));
	}

	/// <summary>
	/// With LevelEnded 1, the highest level that starts is 2, so clicking Level3 stays in the menu.
	/// Even with LevelEnded 15, level 16 does not start. Level2 loads the game in mode 0.
	/// </summary>
	[Fact]
	public void CampaignLevelStartsUpToOnePastTheLastFinished()
	{
		// Both click and direct LoadLevel calls go through the same limit, which the two menu
		// checks below rely on.
		PlayerPrefs.SetInt("LevelEnded", 1);
		Load("menu");
		Click("Levels");
		Click("Level3");
		Assert.Equal("menu", Host.scene);
		Menu().playerInfo.LevelEnded = 15;
		Menu().LoadLevel(16);
		Frames(1);
		Assert.Equal("menu", Host.scene);
		Click("Level2");
		Assert.Equal("game", Host.scene);
		Assert.Equal(2, gm.playerInfo.LevelCurrent);
		Assert.Equal(0, gm.playerInfo.GameMode);
	}

	/// <summary>
	/// The Survival button gives mode 1 at level 0 with a fixed mission title, no progress text and
	/// adverts shown on a timer.
	/// </summary>
	[Fact]
	public void SurvivalStartsAtLevelZeroWithAdverts()
	{
		Load("menu");
		Click("Survival");
		Frames(1);
		Assert.Equal(1, gm.playerInfo.GameMode);
		Assert.Equal(0, gm.playerInfo.LevelCurrent);
		Assert.Equal("SURVIVE", pc.TEXTMISS.text);
		Assert.False(pc.TEXTINFO.enabled);
		Assert.True(MIBEVO_Show.Instance.show_on_timer);
	}

	/// <summary>
	/// The CLEAR context command must remove saved keys, not just zero them, since HasKey is what
	/// the test checks.
	/// </summary>
	[Fact]
	public void ClearDeletesProgress()
	{
		PlayerPrefs.SetInt("tutor", 1);
		Load("menu");
		Assert.True(Host.ContextMenu("CLEAR"));
		Assert.False(PlayerPrefs.HasKey("tutor"));
	}

	/// <summary>
	/// The Rate link depends on Application.companyName. Changing it switches the address to
	/// another store. In game, the pause menu's MoreGames opens gm.gameURL.
	/// </summary>
	[Fact]
	public void StoreLinksFollowTheCompany()
	{
		Load("menu");
		Assert.Contains("Open URL: market://details?id=com.example.animalsurvival", Output(() => Click("Rate")));
		Assert.Contains("developer?id=FensaZo", Output(() => Click("MoreGames")));
		Application.companyName = "ValnoNix";
		Assert.Contains("amazon.com/gp/mas/dl/android?p=com.example.animalsurvival", Output(() => Click("Rate")));
		StartGame(1);
		Click("Pause");
		Assert.Contains(gm.gameURL, Output(() => Click("MoreGames")));
	}

	/// <summary>
	/// Health level 2 gives a maximum of 300, and the game starts at full health. Water keeps its
	/// base 100. Level 4's mission text and a 0/3 counter appear, and campaign levels have no timed
	/// adverts.
	/// </summary>
	[Fact]
	public void GameStartsWithUpgradedFullStatsAndTheLevelsMission()
	{
		PlayerPrefs.SetInt("healthLvl", 2);
		StartGame(4);
		Frames(1);
		Assert.Equal(300, pc.healthMax);
		Assert.Equal(300, pc.healthCurrent);
		Assert.Equal(100, pc.waterMax);
		Assert.Equal("Eat 3 chicken eggs at Northern Village", pc.TEXTMISS.text);
		Assert.Equal("Completed 0/3", pc.TEXTINFO.text);
		Assert.False(MIBEVO_Show.Instance.show_on_timer);
	}

	/// <summary>
	/// The tutorial pauses the game. Ten taps reach the snake-icon step, which moves WhaleMenu
	/// under the tutorial object. A further tap does not advance it; only clicking the icon does.
	/// After four more taps, the Upgrades click and a final tap, the tutorial is removed, play
	/// resumes and tutor=1 is written to the prefs file.
	/// </summary>
	[Fact]
	public void TutorialWalksThroughItsStepsOnce()
	{
		StartGame(1, 0, true);
		TutorialController tc = Find("Tutorial").GetComponent<TutorialController>();
		Assert.Equal(GameManager.GameState.Pause, gm.gameState);
		for (int i = 0; i < 10; i++) { Input.mouseUp = true; Frames(1); }
		Assert.Equal("Hit the snake icon to access main menu", tc.message.text);
		Assert.Same(tc.transform, Find("WhaleMenu").transform.parent);
		Input.mouseUp = true;
		Frames(1);
		Assert.Equal("Hit the snake icon to access main menu", tc.message.text);
		Click("WhaleMenu");
		Assert.Equal("GameMenu", Find("WhaleMenu").transform.parent.name);
		for (int i = 0; i < 4; i++) { Input.mouseUp = true; Frames(1); }
		Click("Upgrades");
		Input.mouseUp = true;
		Frames(1);
		Assert.True(Find("Tutorial") == null);
		Assert.Equal(GameManager.GameState.Play, gm.gameState);
		Assert.Contains("tutor=1", System.IO.File.ReadAllText(PlayerPrefs.path));
		// Because tutor is saved, the next game shows only the Hint text. It has begun fading by
		// frame 200 and is destroyed within 60 more frames.
		StartGame(1);
		Assert.True(Find("Tutorial") == null);
		Frames(200);
		Assert.InRange(Find("Hint").GetComponent<Text>().color.a, 0f, 0.99f);
		Frames(60);
		Assert.True(Find("Hint") == null);
	}

	/// <summary>
	/// A rightward stick turns the player to yaw 90 and lights the stick backdrop to alpha 0.1.
	/// Sixty frames forward move x to between 10 and 11 and cost 2 energy. Twenty idle frames
	/// refill energy to 100 and hide the backdrop.
	/// </summary>
	[Fact]
	public void JoystickTurnsMovesAndSpendsEnergy()
	{
		StartGame(1);
		gm.SetJoy(new Vector2(1, 0));
		Frames(15);
		Assert.Equal(90, Mathf.RoundToInt(pc.player.transform.eulerAngles.y));
		Assert.Equal(0.1f, Find("SingleJoyBack").GetComponent<GUITexture>().color.a);
		gm.SetJoy(new Vector2(0, 1));
		Frames(60);
		Assert.InRange(pc.player.transform.position.x, 10f, 11f);
		Assert.Equal(98, pc.energyCurrent);
		gm.SetJoy(new Vector2(0, 0));
		Frames(20);
		Assert.Equal(100, pc.energyCurrent);
		Assert.Equal(0f, Find("SingleJoyBack").GetComponent<GUITexture>().color.a);
	}

	/// <summary>
	/// One sprint costs 10 energy and 5 water and doubles speedFocus. Pressing again is refused
	/// until about 260 frames pass. With water at 4, below the 5 a sprint takes, the button is
	/// disabled.
	/// </summary>
	[Fact]
	public void SprintDoublesSpeedAndTheRunButtonCoolsDown()
	{
		StartGame(1);
		Click("Run");
		Assert.Equal(2f, pc.speedFocus);
		Assert.Equal(90, pc.energyCurrent);
		Assert.Equal(95, pc.waterCurrent);
		Assert.False(Host.Press("Run"));
		Frames(260);
		Assert.Equal(1f, pc.speedFocus);
		Assert.True(Find("Run").GetComponent<Button>().interactable);
		pc.waterCurrent = 4;
		Frames(1);
		Assert.False(Find("Run").GetComponent<Button>().interactable);
	}

	/// <summary>
	/// Face turns the player toward the target so the attack hits it. The rabbit ends at health 5
	/// and the attack costs 5 energy.
	/// </summary>
	[Fact]
	public void AttackHurtsTheAnimalInFront()
	{
		StartGame(1);
		GameObject rabbit = Find("BotRabbit");
		Face(rabbit);
		Click("Attack");
		Assert.Equal(5, rabbit.GetComponent<Bot>().Health);
		Assert.Equal(95, pc.energyCurrent);
	}

	/// <summary>
	/// An egg adds 20 food, grants 20 XP and is destroyed. A second Eat with nothing in front logs
	/// exactly one error and gives no XP. The wheat field also gives 20 food, but no XP, and stays
	/// in the scene.
	/// </summary>
	[Fact]
	public void EatingFoodGivesFoodAndExperience()
	{
		StartGame(0, 1);
		pc.foodCurrent = 50;
		GameObject egg = Find("FOOD_Egg");
		Face(egg);
		Assert.Equal("eat", pc.btnFood.GetComponent<Image>().sprite.name);
		Click("Eat");
		Assert.Equal(70, pc.foodCurrent);
		Assert.Equal(20, gm.playerInfo.XP);
		Assert.True(egg == null);
		Click("Eat");
		Assert.Equal(20, gm.playerInfo.XP);
		Assert.Equal(1, Host.errors);
		// The logged error is reset so that Host.errors does not carry over into later checks.
		Host.errors = 0;
		Face(Find("WheatFieldFOOD"));
		Click("Eat");
		Assert.Equal(90, pc.foodCurrent);
		Assert.Equal(20, gm.playerInfo.XP);
		Assert.True(Find("WheatFieldFOOD") != null);
	}

	/// <summary>
	/// At full water, pressing Eat at the river succeeds but drinks nothing, so colobj stays null.
	/// At 50 water, a drink adds 20. The barrel adds another 20, then disables its tag, collider
	/// and the button. Within 1500 frames its "water" tag and renderer come back.
	/// </summary>
	[Fact]
	public void DrinkingFromTheRiverAndABarrel()
	{
		StartGame(0, 1);
		Face(Find("RIVER_FOOD"));
		Assert.Equal("drink", pc.btnFood.GetComponent<Image>().sprite.name);
		Assert.True(Host.Press("Eat"));
		Assert.Null(pc.PTC.colobj);
		pc.waterCurrent = 50;
		Frames(1);
		Click("Eat");
		Assert.Equal(70, pc.waterCurrent);
		Assert.Equal("RIVER_FOOD", pc.PTC.colobj.name);
		GameObject barrel = Find("Barrel_FOOD");
		Face(barrel);
		Click("Eat");
		Assert.Equal(90, pc.waterCurrent);
		Assert.Equal("Untagged", barrel.tag);
		Assert.False(barrel.GetComponent<Collider>().enabled);
		Assert.False(pc.btnFood.activeSelf);
		Frames(1500);
		Assert.Equal("water", barrel.tag);
		Assert.True(barrel.GetComponent<MeshRenderer>().enabled);
	}

	/// <summary>
	/// A jump sets upward velocity to 6 and isJump. A second press during the cooldown adds
	/// nothing. After 80 frames isJump clears and jumping works again.
	/// </summary>
	[Fact]
	public void JumpWaitsForItsCooldown()
	{
		StartGame(1);
		Click("Jump");
		Assert.True(pc.isJump);
		Assert.Equal(6f, pc.player.GetComponent<Rigidbody>().velocity.y);
		pc.player.GetComponent<Rigidbody>().velocity = Vector3.zero;
		Click("Jump");
		Assert.Equal(0f, pc.player.GetComponent<Rigidbody>().velocity.y);
		Frames(80);
		Assert.False(pc.isJump);
		Click("Jump");
		Assert.Equal(6f, pc.player.GetComponent<Rigidbody>().velocity.y);
	}

	/// <summary>
	/// With food and water at 1, 202 frames cost 2 health and show the red fade above 0.3 alpha.
	/// Health 20 sets the LOW animator flag. At health 0 in this mode, the player respawns within
	/// 70 frames at the origin with full food and health, still in Play.
	/// </summary>
	[Fact]
	public void HungerAndThirstHurtAndSurvivalRespawns()
	{
		StartGame(0, 1);
		pc.foodCurrent = 1;
		pc.waterCurrent = 1;
		Frames(202);
		Assert.Equal(98, pc.healthCurrent);
		Assert.True(Find("FadeRed").GetComponent<Image>().color.a > 0.3f);
		pc.healthCurrent = 20;
		Frames(1);
		Assert.True(pc.inHp.GetBool("LOW"));
		pc.player.transform.position = new Vector3(5, 0, 5);
		pc.healthCurrent = 0;
		Frames(70);
		Assert.Equal(Vector3.zero, pc.player.transform.position);
		Assert.Equal(100, pc.foodCurrent);
		Assert.Equal(100, pc.healthCurrent);
		Assert.Equal(GameManager.GameState.Play, gm.gameState);
	}

	/// <summary>
	/// In a campaign, death switches to Lose at once. Restart replays the same level.
	/// </summary>
	[Fact]
	public void DeathInACampaignShowsTheLoseScreen()
	{
		StartGame(2);
		pc.healthCurrent = 0;
		Frames(1);
		Assert.Equal(GameManager.GameState.Lose, gm.gameState);
		Assert.True(Find("LoseScreen") != null);
		Click("Restart");
		Assert.Equal(2, gm.playerInfo.LevelCurrent);
		Assert.Equal(GameManager.GameState.Play, gm.gameState);
	}

	/// <summary>
	/// At level 1, 400 XP only fills the bar; 401 raises the level and resets XP to 0, discarding
	/// the extra point. Crossing 1000 XP from level 4 grants one ally, and 2000 XP from level 9
	/// grants one child and shows level 10.
	/// </summary>
	[Fact]
	public void ExperienceRaisesTheLevelAndAllowances()
	{
		StartGame(1);
		gm.playerInfo.XP = 400;
		Frames(1);
		Assert.Equal(1, gm.playerInfo.PLEVEL);
		Assert.Equal(1f, gm.xpBar.fillAmount);
		gm.playerInfo.XP = 401;
		Frames(1);
		Assert.Equal(2, gm.playerInfo.PLEVEL);
		Assert.Equal(0, gm.playerInfo.XP);
		gm.playerInfo.PLEVEL = 4;
		gm.playerInfo.XP = 1001;
		Frames(1);
		Assert.Equal(1, gm.playerInfo.allyAmount);
		gm.playerInfo.PLEVEL = 9;
		gm.playerInfo.XP = 2001;
		Frames(1);
		Assert.Equal(1, gm.playerInfo.childAmount);
		Assert.Equal("10", pc.counterLEVEL.text);
	}

	/// <summary>
	/// Level 1 is won by eating the mouse. It pays 100 gold, saves LevelEnded 1, and Next loads
	/// level 2's egg mission. WinMenu returns to the level list, where level 2 is now marked
	/// completed.
	/// </summary>
	[Fact]
	public void EatingTheMouseWinsLevelOneAndNextOpensLevelTwo()
	{
		StartGame(1);
		Face(Find("FOOD_Mouse"));
		Click("Eat");
		Assert.Equal(GameManager.GameState.Win, gm.gameState);
		Assert.Equal("100", gm.win_gold.text);
		Assert.Equal(100, gm.playerInfo.xpCurrency);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelEnded"));
		Click("Next");
		Assert.Equal(2, gm.playerInfo.LevelCurrent);
		Assert.Equal("Find and eat 3 eggs", pc.TEXTMISS.text);
		gm.Win();
		Click("WinMenu");
		Assert.True(Find("LevelList") != null);
		Assert.Equal("completed", Menu().level_buttons[1].sprite.name);
	}

	/// <summary>
	/// The payout is 100 times the level, so level 15 pays 1500, and Next-level progress stops at
	/// 15. A level-0 win pays 0 and leaves the saved LevelEnded at 15.
	/// </summary>
	[Fact]
	public void WinPaysOneHundredALevelAndStopsAtFifteen()
	{
		StartGame(15);
		gm.Win();
		Assert.Equal(1500, gm.playerInfo.xpCurrency);
		Assert.Equal(15, gm.playerInfo.LevelCurrent);
		StartGame(0, 1);
		gm.Win();
		Assert.Equal("0", gm.win_gold.text);
		Assert.Equal(15, PlayerPrefs.GetInt("LevelEnded"));
	}

	/// <summary>
	/// While paused, ten frames of stick input leave the player at the origin. Resume closes the
	/// pause screen and movement then applies.
	/// </summary>
	[Fact]
	public void PauseFreezesTheGameUntilResumed()
	{
		StartGame(1);
		Click("Pause");
		gm.SetJoy(new Vector2(0, 1));
		Frames(10);
		Assert.Equal(Vector3.zero, pc.player.transform.position);
		Click("Resume");
		Assert.True(Find("PauseScreen") == null);
		Assert.True(pc.player.transform.position.z > 0);
	}

	/// <summary>
	/// Starting with 350 gold, the first health upgrade costs 100, leaving 250, and the next costs
	/// 200, leaving 50. The third click cannot be afforded, so the level stays 2, and that level is
	/// saved to healthLvl.
	/// </summary>
	[Fact]
	public void ShopSellsUpgradesItCanAffordUpToLevelTen()
	{
		PlayerPrefs.SetInt("xpCurrency", 350);
		StartGame(1);
		Click("WhaleMenu");
		Click("BuyHealth");
		Assert.Equal(1, gm.playerInfo.PHEALTH);
		Assert.Equal("250", Find("ShopGold").GetComponent<Text>().text);
		Assert.Equal("200", Find("HealthUpgrade").GetComponent<UpgradeItem>().price_label.text);
		Click("BuyHealth");
		Click("BuyHealth");
		Assert.Equal(2, gm.playerInfo.PHEALTH);
		Assert.Equal(50, gm.playerInfo.xpCurrency);
		Assert.Equal(2, PlayerPrefs.GetInt("healthLvl"));
		StartGame(1);
		Assert.Equal(300, pc.healthMax);
		// At water level 9, the price shows 4600. Buying it leaves 400 of 5000 and reaches the cap
		// of 10, which removes the buy button. A direct IncreaseType(3) call then changes neither
		// the level nor the gold.
		gm.playerInfo.PWATER = 9;
		gm.playerInfo.xpCurrency = 5000;
		Click("WhaleMenu");
		Assert.Equal("4600", Find("WaterUpgrade").GetComponent<UpgradeItem>().price_label.text);
		Click("BuyWater");
		Assert.True(Find("BuyWater") == null);
		Find("InGameMenu").GetComponent<UpgradeBox>().IncreaseType(3);
		Assert.Equal(10, gm.playerInfo.PWATER);
		Assert.Equal(400, gm.playerInfo.xpCurrency);
	}
}
