/*
 * Checks the world around the player: animal reactions to damage, kill rewards and mission
 * counting, map edges and pits, spawner limits, hunters, the companion, the radar, health bars,
 * tree culling, HUD layout and editor commands. Animals are placed from Resources prefabs at
 * chosen spots, the game is stepped with Frames, and positions, counts and rewards are compared
 * with exact expected values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldJobs : Play
{
	/// <summary>
	/// Renames the clone to its prefab name, so Find can locate it by prefab name and a kill's
	/// renaming can be checked against that base name.
	/// </summary>
	static BotController Spawn(string prefab, float x, float z)
	{
		GameObject g = Object.Instantiate(Resources.Load(prefab) as GameObject, new Vector3(x, 0, z), Quaternion.identity);
		g.name = prefab;
		return g.GetComponent<BotController>();
	}

	static Wizard[] Wizards() { return Find("WizardZone").GetComponent<WizardsSpawn>().wizards; }

	[Fact]
	public void HurtAnimalTurnsOnThePlayerAndBites()
	{
		StartGame(0, 1);
		BotController wolf = Spawn("BotWolf", 0, 2.5f);
		wolf.Health -= 10;
		Frames(2);
		Assert.True(wolf.agressive);
		Assert.Equal(97, pc.healthCurrent);
		Assert.True(Sounder.Instance.IsPlaying("wolf_attack"));
		Assert.True(Find("FadeRed").GetComponent<Image>().color.a > 0);
		BotController rabbit = Spawn("BotRabbit", 5, 5);
		rabbit.Health -= 1;
		Frames(2);
		// The position is sampled after two frames, so the measured step is the rabbit's steady
		// per-frame move.
		Vector3 before = rabbit.transform.position;
		Frames(1);
		Assert.False(rabbit.agressive);
		Assert.Equal(0.08f, Vector3.Distance(before, rabbit.transform.position), 3);
	}

	[Fact]
	public void KilledAnimalPaysBecomesFoodAndIsRemoved()
	{
		StartGame(0, 1);
		BotController fox = Spawn("BotFox", 10, 10);
		fox.Health = 0;
		Frames(1);
		Assert.Equal("BotFoxFOOD", fox.name);
		Assert.Equal(35, gm.playerInfo.XP);
		Assert.Equal(35, gm.playerInfo.xpCurrency);
		Assert.Equal(1, pc.currentFox);
		Assert.True(fox.anim.IsPlaying("death"));
		Frames(395);
		Assert.True(fox != null);
		Frames(10);
		Assert.True(fox == null);
	}

	[Fact]
	public void KillsCountForTheMissionOnlyInsideItsZone()
	{
		StartGame(8);
		Spawn("BotHorse", 10, 10).Health = 0;
		Frames(1);
		Assert.Equal(0, pc.currentHorse);
		Assert.Equal(50, gm.playerInfo.XP);
		pc.player.transform.position = new Vector3(0, 0, -60);
		Frames(1);
		Spawn("BotHorse", 5, -60).Health = 0;
		Frames(2);
		Assert.Equal(1, pc.currentHorse);
		Assert.Equal("Completed 1/2", pc.TEXTINFO.text);
		foreach (int level in new[] { 3, 7 })
		{
			StartGame(level);
			for (int i = 0; i < level / 2; i++) Spawn("BotRabbit", 10 + 5 * i, 10).Health = 0;
			Frames(2);
			Assert.Equal(GameManager.GameState.Win, gm.gameState);
		}
	}

	[Fact]
	public void AnimalsLeaveFarAwayTurnAtBordersAndDieInPits()
	{
		StartGame(0, 1);
		BotController far = Spawn("BotBear", 121, 0), fenced = Spawn("BotStag", 30, 3), doomed = Spawn("BotBoar", 0, -28);
		BotController rocked = Spawn("BotStag", -30, 2);
		rocked.transform.rotation = Quaternion.Euler(0, 90, 0);
		fenced.Health -= 5;
		Frames(1);
		Assert.True(far == null);
		Assert.Equal(180, Mathf.RoundToInt(fenced.transform.eulerAngles.y));
		Assert.Equal(270, Mathf.RoundToInt(rocked.transform.eulerAngles.y));
		Assert.Equal(fenced.healthMax, fenced.healthCurrent);
		Frames(149);
		Assert.True(doomed != null);
		Assert.Equal(0, gm.playerInfo.XP);
		Frames(2);
		Assert.True(doomed == null);
	}

	[Fact]
	public void SpawnersKeepAtMostSevenAnimalsApart()
	{
		StartGame(0, 1);
		Frames(600);
		Assert.Equal(7, GameObject.FindGameObjectsWithTag("Animal").Length);
		Assert.True(Find("_Bots").GetComponentsInChildren<BotController>().Length > 2);
		Assert.Contains(GameObject.FindGameObjectsWithTag("food"), g => g.name == "FOOD1_Egg");
		StartGame(0, 1);
		SpawnBot[] markers = Find("_Spawns").GetComponentsInChildren<SpawnBot>();
		int bots = Find("_Bots").GetComponentsInChildren<BotController>().Length;
		Spawn("BotBoar", 42, 0);
		markers[1].CreateBot("BotBear", 0.4f);
		pc.player.transform.position = new Vector3(0, 0, 20);
		markers[0].CreateBot("BotBear", 0.4f);
		Assert.Equal(bots, Find("_Bots").GetComponentsInChildren<BotController>().Length);
	}

	[Fact]
	public void HuntersAppearChaseCastDieAndComeBack()
	{
		StartGame(11);
		Assert.Null(Find("Wizards"));
		pc.player.transform.position = new Vector3(0, 0, 50);
		Frames(1);
		Assert.NotNull(Find("Wizards"));
		Wizard w = Wizards()[0];
		Frames(400);
		Assert.True(Vector3.Distance(w.transform.position, pc.player.transform.position) < 3);
		Assert.True(pc.healthCurrent <= 93);
		w.Health = 0;
		w.Health -= 5;
		Assert.Equal(1, pc.currentHunter);
		Frames(255);
		Assert.False(w.gameObject.activeSelf);
		Frames(250);
		Assert.True(w.gameObject.activeSelf);
		Assert.Equal(new Vector3(-3, 0, 60), w.transform.position);
		Assert.Equal(30, w.Health);
		pc.player.transform.position = Vector3.zero;
		Frames(1);
		Assert.Null(Find("Wizards"));
	}

	[Fact]
	public void CompanionFollowsAndFightsWhileWildAnimalsWander()
	{
		StartGame(0, 1);
		GameObject ally = Find("Companion"), wild = Find("WildHorse");
		Assert.False(ally.GetComponent<allyScript>().plane.activeSelf);
		pc.player.transform.position = new Vector3(20, 0, -20);
		Frames(200);
		Assert.InRange(Vector3.Distance(ally.transform.position, pc.player.transform.position), 7.5f, 8.5f);
		BotController wolf = Spawn("BotWolf", 26, -15);
		wolf.Health -= 1;
		Frames(600);
		Assert.True(wolf.Health < 49);
		Frames(1000);
		Assert.NotEqual(new Vector3(-15, 0, -15), wild.transform.position);
		Assert.True(Vector3.Distance(wild.transform.position, new Vector3(-15, 0, -15)) < 25);
	}

	[Fact]
	public void RadarColoursAnimalsNearby()
	{
		StartGame(0, 1);
		Radar radar = Find("Radar").GetComponent<Radar>();
		var stray = new GameObject("Stray") { tag = "Animal" };
		Frames(1);
		pc.animals = new[] { Find("BotRabbit"), Find("BotWolf"), stray, Spawn("BotBear", 3, 3).gameObject };
		pc.animals[3].GetComponent<Bot>().Agressive = true;
		Frames(1);
		Color[] colours = radar.gr.Take(4).Select(b => b.GetComponent<Image>().color).ToArray();
		Assert.Equal(Color.yellow, colours[0]);
		Assert.Equal(0f, colours[1].a);
		Assert.Equal(Color.green, colours[2]);
		Assert.Equal(Color.red, colours[3]);
		Assert.Equal(new Vector3(-4.33f, 2.5f, 0), radar.gr[0].transform.localPosition);
	}

	[Fact]
	public void HealthBarsShowWhatIsLeft()
	{
		StartGame(0, 1);
		BotController rabbit = Find("BotRabbit").GetComponent<BotController>();
		rabbit.Health = 5;
		Frames(1);
		HealthIndicator bar = rabbit.GetComponentsInChildren<HealthIndicator>()[0];
		Assert.Equal(1 / 3f, bar.ind.localScale.x, 3);
		Assert.Equal(2 / 3f, bar.indb.localScale.x, 3);
		rabbit.Health = -5;
		Frames(1);
		Assert.Equal(0f, bar.ind.localScale.x);
	}

	[Fact]
	public void OptimizerShowsOnlyNearTrees()
	{
		StartGame(0, 1);
		Frames(3);
		Assert.Equal(3, GameObject.FindGameObjectsWithTag("Tree").Length);
		pc.player.transform.position = new Vector3(0, 0, -40);
		Frames(3);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Tree"), t => t.transform.position.z == -60);
	}

	[Fact]
	public void HudHelpersFollowTheGame()
	{
		StartGame(1);
		Assert.Equal("Sounder(Clone)", Sounder.Instance.name);
		Assert.Equal(746.67f, Find("Attack").transform.position.x, 2);
		Screen.width = 960;
		Input.key = KeyCode.U;
		Frames(1);
		Screen.width = 1280;
		Assert.Equal(560f, Find("Attack").transform.position.x, 2);
		gm.playerInfo.xpCurrency = 42;
		Click("WhaleMenu");
		Assert.Equal("42", Find("MenuGold").GetComponent<Text>().text);
		Assert.NotNull(Find("Backdrop"));
		Click("Close");
		Assert.Null(Find("Close"));
		FadeRed red = Find("FadeRed").GetComponent<FadeRed>();
		red.StartFade();
		Frames(30);
		Assert.False(red.on);
		Assert.Equal(0f, red.GetComponent<Image>().color.a);
	}

	[Fact]
	public void EditorCommandsBreedAndSpawnAHorse()
	{
		StartGame(0, 1);
		Assert.True(Host.ContextMenu("HORSE_PLS"));
		Assert.Equal(new Vector3(0, 0.4f, 40), GameObject.Find("BotHorse").transform.position);
		Assert.True(Host.ContextMenu("TestBreed"));
		Assert.Equal(new Vector3(6, 0, -3), pc.player.transform.position);
		Assert.Equal(35, gm.playerInfo.PLEVEL);
		Assert.Equal(10, gm.playerInfo.childAmount);
	}
}
