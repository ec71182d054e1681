/*
 * Runs the menu scene. Start reads the saved progress, marks the level buttons, and opens the mode
 * or level panel according to the "lvls" key left by GameManager.LoadMenu. LoadLevel and
 * LoadSurvival write LevelCurrent, LevelEnded and GAMEMODE to PlayerPrefs before loading the game
 * scene, where GameManager reads them back.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour
{

    public GameObject textLoading;
	public GameObject not, modes, lvls;
	public Sprite completed, opened;
	public Image[] level_buttons;
    [Serializable]
    public struct PlayerData
    {
        public int LevelCurrent;
		public int LevelEnded;
        public int LevelMax;
        public int GAMEMODE;
    }

    public PlayerData playerInfo;


    private void SavePlayerData()
    {
        PlayerPrefs.SetInt("LevelCurrent", playerInfo.LevelCurrent);
        PlayerPrefs.SetInt("LevelEnded", playerInfo.LevelEnded);
        PlayerPrefs.SetInt("GAMEMODE", playerInfo.GAMEMODE);
    }

	public void LoadLevel (int levelID)
	{

		// A level is open if it is at most one past LevelEnded and within LevelMax, so LevelEnded
		// 3 allows levels up to 4. LevelMax comes from the serialized playerInfo, since
		// LoadPlayerData never sets it. A request outside this range does nothing.
		if (levelID <= playerInfo.LevelEnded + 1 && levelID <= playerInfo.LevelMax) {
			PlayerPrefs.SetInt("lvls",0);
			playerInfo.GAMEMODE = 0;
			playerInfo.LevelCurrent = levelID;
			SavePlayerData();
			textLoading.SetActive (true);
			Debug.Log("Level " + levelID.ToString() + " loaded");
			Application.LoadLevel ("game");
		}


	}

    public void LoadSurvival()
    {
        {
            Debug.Log("SURVIVAL MODE ACTIVATED");
            playerInfo.GAMEMODE = 1;
            // LevelCurrent 0 together with GAMEMODE 1 marks a survival run.
            playerInfo.LevelCurrent = 0;
            SavePlayerData();
            textLoading.SetActive(true);
            Application.LoadLevel("game");
        }
    }

    // Use this for initialization
    void Start()
    {
        Instantiate(not);

        LoadPlayerData();

        int q = PlayerPrefs.GetInt("lvls", 0);
        if (q==0)
        {
            modes.SetActive(true);
            lvls.SetActive(false);
        }
        else
        {
            modes.SetActive(false);
            lvls.SetActive(true);
        }
        // The key is cleared right after it is read, so only the menu visit that follows
        // LoadMenu(1) opens the level list.
        PlayerPrefs.SetInt("lvls", 0);
    }

    private void LoadPlayerData()
    {
        playerInfo.LevelCurrent = PlayerPrefs.GetInt("LevelCurrent", 1);
        playerInfo.LevelEnded = PlayerPrefs.GetInt("LevelEnded", 0);
        if (PlayerPrefs.HasKey("GAMEMODE"))
        {
            playerInfo.GAMEMODE = PlayerPrefs.GetInt("GAMEMODE");
        }

        // Buttons before LevelCurrent show completed and its own button shows opened: LevelCurrent
        // 4 marks indices 0 to 2 completed and index 3 opened. Both steps stop at the array
        // length.
        for (int i = 0; i < playerInfo.LevelCurrent-1 && i < level_buttons.Length; i++) {
			level_buttons[i].sprite = completed;
		}
		if (playerInfo.LevelCurrent > 0 && playerInfo.LevelCurrent <= level_buttons.Length) {
			level_buttons[playerInfo.LevelCurrent-1].sprite = opened;
		}

    }

    public void OpenGameURL(string sURL)
    {
        Application.OpenURL(sURL);
    }
    
    [ContextMenu("CLEAR")]
    public void ResetPlayerData()
    {
        // Deletes every key, including the tutorial flag and GameManager's stats.
        PlayerPrefs.DeleteAll();
    }
}
