/*
 * Runs one in-level session. Awake publishes the component as Instance, copies saved PlayerPrefs
 * values into playerInfo and into the sibling PlayerController's stat maxima, then sets the Play
 * state. Update redraws the currency label and XP bar every frame from playerInfo. Win and Lose
 * freeze time with Time.timeScale 0 and swap the game screen for a result screen; Win also pays
 * out, advances LevelCurrent up to 15 and saves. The scene-loading methods save playerInfo and set
 * timeScale back to 1 before loading.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;
    public enum GameState { Play, Pause, Win, Lose};
    /// <summary>
    /// Tutorial flag read from the "tutor" key: it stays 0 until SaveTutor writes 1.
    /// </summary>
    int tutor;
    public GameObject screenGame, screenPause;
    public GameObject screenWin, screenLose;

    public Text win_gold;
    public GameState gameState;
    public GameObject PL;
    public string gameURL;
    public Vector2 JoyPos;

	/// <summary>
	/// Working copy of the save, written back key by key in SavePlayerData.
	/// </summary>
	public PlayerData playerInfo;

	public Text CurrencyText;
	public Image xpBar;
	public TutorialController totObj;

   
    [Serializable]
    public struct PlayerData
    {
        public int XP;
        public int PLEVEL;

        public int PHEALTH;
        public int PENERGY;
        public int PFOOD;
        public int PWATER;

        public int MyAlly;
        public int MyChildren;

        public int allyAmount;
        public int childAmount;

        public int xpCurrency;

        public int LevelCurrent;
        public int LevelEnded;
        public int GameMode;
    };


    void Awake()
	{
        StaticData.Init();

		Instance = this;
		LoadPlayerData ();

        ChangeState("Play");

        if(StaticData.MissionLevel == 0)
        {
            MIBEVO_Show.Instance.show_on_timer = true;
        }
        else
        {
            MIBEVO_Show.Instance.show_on_timer = false;
        }

    }

    
    
    public void SetJoy(Vector2 v)
    {
        JoyPos = v;

   }


	void Update()
	{


		CurrencyText.text = playerInfo.xpCurrency.ToString ();
		// The cast to float avoids integer division, and the XP needed grows by 200 per PLEVEL:
		// PLEVEL 1 with XP 100 gives 100 / 400 = 0.25.
		xpBar.fillAmount = (float)playerInfo.XP / (200+playerInfo.PLEVEL*200);
	}


	/// <summary>
	/// Only "Play" restores timeScale 1, while Pause, Win and Lose freeze time. An unknown string
	/// logs a warning and leaves both gameState and timeScale unchanged.
	/// </summary>
	public void ChangeState(string state)
    {   switch(state)
        {
            case "Play" :
                gameState = GameState.Play;
                Time.timeScale = 1;
                break;
            case "Pause":
                gameState = GameState.Pause;
                Time.timeScale = 0;
                break;
			case "Win" :
				gameState = GameState.Win;
				Time.timeScale = 0;
				break;
			case "Lose":
				gameState = GameState.Lose;
				Time.timeScale = 0;
				break;
			default: Debug.LogWarning("STATE NOT FOUND!");

				break;
        }

    }
	/// <summary>
	/// LevelRestart and LevelNext set this and nothing here clears it, so repeated presses in the
	/// same scene start only one load. LoadMenu does not check it.
	/// </summary>
	bool loading;
    public void LoadMenu(int lvls)
    {
        if(lvls == 0)
        {
            // The "lvls" value tells MenuManager.Start which panel to open: 0 opens the mode panel
            // and 1 opens the level list.
            PlayerPrefs.SetInt("lvls", 0);
            SavePlayerData();
            // Time.timeScale is global and outlives the scene load, so it is reset here; otherwise
            // the menu would open frozen after Pause, Win or Lose.
            Time.timeScale = 1;
            Application.LoadLevel("menu");
        }
        else
        {
            PlayerPrefs.SetInt("lvls", 1);
            SavePlayerData();
            Time.timeScale = 1;
            Application.LoadLevel("menu");
        }


    }

    public void LevelRestart()
	{
		if (loading) {
			return;
		} 
		SavePlayerData ();
		loading = true;
        Time.timeScale = 1;
		Application.LoadLevel("game");
	}
    public void LevelNext()
    {
        if (loading)
        {
            return;
        }
        SavePlayerData();
        Time.timeScale = 1;
        loading = true;
        Application.LoadLevel("game");
    }

    static Dictionary<string, int> ac;



	/// <summary>
	/// Pays 100 per finished level: LevelCurrent 3 gives 300 to both currency and XP. Survival's
	/// level 0 pays nothing. LevelEnded keeps the furthest level finished, so a replay locks nothing.
	/// </summary>
	public void Win()
	{
		playerInfo.LevelEnded = Math.Max(playerInfo.LevelEnded, playerInfo.LevelCurrent);
        int gold = playerInfo.LevelCurrent * 100;
		win_gold.text = gold.ToString ();
		playerInfo.xpCurrency += gold;
        playerInfo.XP += gold;

		Sounder.Instance.Play("event");
		Sounder.Instance.Play("get_goins");
        // The increment comes after the reward, so gold uses the level just finished. 15 is the
        // ceiling: finishing 14 saves 15, and finishing 15 saves 15 again. Saving after this is
        // what lets the menu open the next button.
        if(playerInfo.LevelCurrent != 15)
        {
            playerInfo.LevelCurrent += 1;
        }
		SavePlayerData ();
		gameState = GameState.Win;
		Time.timeScale = 0;
		screenGame.SetActive(false);
		screenWin.SetActive(true);
        MIBEVO_Show.Instance.ShowNow();

    }


	public void Lose()
	{
		gameState = GameState.Lose;
		Time.timeScale = 0;
		Debug.Log ("Lose");
		screenGame.SetActive(false);
		screenLose.SetActive(true);
		Sounder.Instance.Play("event");
        MIBEVO_Show.Instance.ShowNow();


    }


    public void LoadPlayerData()
    {
	    // A missing key reads as 0 here, whereas MenuManager defaults LevelCurrent to 1;
	    // MenuManager writes this key before loading the game scene.
	    playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent");

	    if (PlayerPrefs.HasKey ("LevelEnded")) {
			playerInfo.LevelEnded = PlayerPrefs.GetInt ("LevelEnded");
		}

        if(PlayerPrefs.HasKey("GAMEMODE"))
        {
		    playerInfo.GameMode = PlayerPrefs.GetInt("GAMEMODE");
        }

        playerInfo.XP = PlayerPrefs.GetInt("XP");

        playerInfo.allyAmount = PlayerPrefs.GetInt("allyAmount");
        playerInfo.childAmount = PlayerPrefs.GetInt("childAmount");

        playerInfo.MyAlly = PlayerPrefs.GetInt("MyAlly");
        playerInfo.MyChildren = PlayerPrefs.GetInt("MyChildren");

        playerInfo.PLEVEL = PlayerPrefs.GetInt("PLEVEL", 1);
        playerInfo.xpCurrency = PlayerPrefs.GetInt("xpCurrency");



		// The stat fields use different key names: PENERGY is "agilityLvl", PWATER "waterLvl",
		// PHEALTH "healthLvl" and PFOOD "foodLvl". SavePlayerData uses the same pairing.
		playerInfo.PENERGY = PlayerPrefs.GetInt("agilityLvl", 0);
		playerInfo.PWATER = PlayerPrefs.GetInt("waterLvl", 0);
		playerInfo.PHEALTH = PlayerPrefs.GetInt("healthLvl", 0);
		playerInfo.PFOOD = PlayerPrefs.GetInt("foodLvl", 0);


        tutor = PlayerPrefs.GetInt("tutor", 0);


        // Each maximum is 100 plus 100 per stored level, so healthLvl 2 gives 300, and the current
        // value starts full. GetComponent needs a PlayerController on this same GameObject.
        GetComponent<PlayerController>().healthMax = 100+Mathf.RoundToInt(100 * PlayerPrefs.GetInt("healthLvl"));
        GetComponent<PlayerController>().healthCurrent = GetComponent<PlayerController>().healthMax;

        GetComponent<PlayerController>().foodMax = 100 + Mathf.RoundToInt(100 * PlayerPrefs.GetInt("foodLvl"));
        GetComponent<PlayerController>().foodCurrent = GetComponent<PlayerController>().foodMax;

        GetComponent<PlayerController>().waterMax = 100 + Mathf.RoundToInt(100 * PlayerPrefs.GetInt("waterLvl"));
        GetComponent<PlayerController>().waterCurrent = GetComponent<PlayerController>().waterMax;

        GetComponent<PlayerController>().energyMax = 100 + Mathf.RoundToInt(100 * PlayerPrefs.GetInt("agilityLvl"));
        GetComponent<PlayerController>().energyCurrent = GetComponent<PlayerController>().energyMax;

        // The tutorial panel is shown only while the "tutor" key is still 0.
        if (tutor == 0) {
			totObj.Show ();
			ChangeState ("Pause");
		}

    }

	public void SaveTutor(){
		PlayerPrefs.SetInt ("tutor", 1);
		PlayerPrefs.Save ();
	}

    public void SavePlayerData()
    {
		// GAMEMODE and the tutor flag are not written here; MenuManager and SaveTutor save them.
		PlayerPrefs.SetInt ("LevelCurrent", playerInfo.LevelCurrent);
		PlayerPrefs.SetInt ("LevelEnded", playerInfo.LevelEnded);
		PlayerPrefs.SetInt ("MyChildren", playerInfo.MyChildren);
		PlayerPrefs.SetInt ("MyAlly", playerInfo.MyAlly);
		PlayerPrefs.SetInt ("allyAmount", playerInfo.allyAmount);
		PlayerPrefs.SetInt ("childAmount", playerInfo.childAmount);

		PlayerPrefs.SetInt ("XP", playerInfo.XP);
		PlayerPrefs.SetInt ("PLEVEL", playerInfo.PLEVEL);
		PlayerPrefs.SetInt ("foodLvl", playerInfo.PFOOD);
		PlayerPrefs.SetInt ("waterLvl", playerInfo.PWATER);
		PlayerPrefs.SetInt ("agilityLvl", playerInfo.PENERGY);
		PlayerPrefs.SetInt ("healthLvl", playerInfo.PHEALTH);
		PlayerPrefs.SetInt ("xpCurrency", playerInfo.xpCurrency);

    }


    public void OpenGameURL(string sURL)
    {
        Application.OpenURL(sURL);
    }

}
