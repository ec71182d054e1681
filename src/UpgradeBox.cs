/*
 * Upgrade panel for four player stats, each shown through an UpgradeItem. Init maps each StatType
 * to its item and calls Show, which refreshes the gold label, each item's level bar and price, and
 * the crit icon. IncreaseType buys one level of a stat with the gold in GameManager's playerInfo,
 * updates that item and the gold label, and saves player data.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UpgradeBox : MonoBehaviour {

	public UpgradeItem health;
	public UpgradeItem energy;
	public UpgradeItem hunger;
	public UpgradeItem o2;

	[Space(5f)]
	public Text gold;
	public Image crit;

	[Space(5f)]
	public Sprite crit_locked;
	public Sprite crit_unlocked;

	/// <summary>
	/// Built in Init; the water stat maps to the o2 item.
	/// </summary>
	private Dictionary<StatType, UpgradeItem> items;

    void Awake()
    {
        Init();
    }

	public void Init() {

		items = new Dictionary<StatType, UpgradeItem> ();

		items.Add (StatType.health, health);
		items.Add (StatType.energy, energy);
		items.Add (StatType.hunger, hunger);
		items.Add (StatType.water, o2);

		Show ();

	}

	public void Show() {

		gameObject.SetActive (true);

		gold.text = GameManager.Instance.playerInfo.xpCurrency.ToString();

		foreach (var item in items) {
			// Levels run from 0 to 10, so level 4 shows as 0.4 on the bar.
			float percent = this.GetLevelOfStat (item.Key) / 10f;
			item.Value.SetValue (percent, calc_price(GetLevelOfStat (item.Key)));
		}

		// The crit icon shows as unlocked from player level 21 on.
		crit.sprite = GameManager.Instance.playerInfo.PLEVEL < 21 ? crit_locked : crit_unlocked;

	}

	/// <summary>
	/// Price of the next level when the stat is at lvl: 100 plus 100 times (0+1+...+lvl), i.e. 100
	/// + 50*lvl*(lvl+1). Levels 0, 1, 2 and 3 cost 100, 200, 400 and 700, and level 9 costs 4600.
	/// </summary>
	private int calc_price(int lvl) {

		int startPrice = 100;
		for (int i = 0; i <= lvl; i++) {

			startPrice += 100 * i;

		}
		return startPrice;
	}

	private int GetLevelOfStat(StatType type) {

		switch (type) {
		case StatType.health:
			return GameManager.Instance.playerInfo.PHEALTH;
		case StatType.energy:
			return GameManager.Instance.playerInfo.PENERGY;
		case StatType.hunger:
			return GameManager.Instance.playerInfo.PFOOD;
		case StatType.water:
			return GameManager.Instance.playerInfo.PWATER;
		}
		return 0;

	}

	/// <summary>
	/// Takes the stat as an int and casts it to StatType; a value that matches no case changes
	/// nothing but still reaches SavePlayerData.
	/// </summary>
	public void IncreaseType(int type_val) {

		StatType type = (StatType)type_val;

		switch (type) {

		case StatType.health:
			int lvl = GameManager.Instance.playerInfo.PHEALTH;
			int health_price = calc_price(lvl);
			// The purchase is refused, and nothing is saved, when gold is short or the stat is
			// already at the cap of 10.
			if (GameManager.Instance.playerInfo.xpCurrency < health_price || lvl == 10) return;
			GameManager.Instance.playerInfo.xpCurrency -= health_price;
			GameManager.Instance.playerInfo.PHEALTH += 1;

			// Re-reads the new level so the item shows the next price. At level 2 with 500 gold,
			// paying 400 leaves 100, the bar reads 0.3 and the label shows 700.
			float h_percentage = GetLevelOfStat (type) / 10f;
			items [type].SetValue (h_percentage, calc_price(GetLevelOfStat(type)));
			this.gold.text = GameManager.Instance.playerInfo.xpCurrency.ToString ();

			break;
		case StatType.energy:
			lvl = GameManager.Instance.playerInfo.PENERGY;
			int energy_price = calc_price(lvl);
			if (GameManager.Instance.playerInfo.xpCurrency < energy_price || lvl == 10) return;
			GameManager.Instance.playerInfo.xpCurrency -= energy_price;
			GameManager.Instance.playerInfo.PENERGY += 1;

			float e_percentage = GetLevelOfStat (type) / 10f;
			items [type].SetValue (e_percentage, calc_price(GetLevelOfStat(type)));
			this.gold.text = GameManager.Instance.playerInfo.xpCurrency.ToString ();

			break;
		case StatType.hunger:
			lvl = GameManager.Instance.playerInfo.PFOOD;
			int food_price = calc_price(lvl);
			if (GameManager.Instance.playerInfo.xpCurrency < food_price || lvl == 10) return;
			GameManager.Instance.playerInfo.xpCurrency -= food_price;
			GameManager.Instance.playerInfo.PFOOD += 1;

			float f_percentage = GetLevelOfStat (type) / 10f;
			items [type].SetValue (f_percentage, calc_price(GetLevelOfStat(type)));
			this.gold.text = GameManager.Instance.playerInfo.xpCurrency.ToString ();

			break;
		case StatType.water:
			lvl = GameManager.Instance.playerInfo.PWATER;
			int water_price = calc_price(lvl);
			if (GameManager.Instance.playerInfo.xpCurrency < water_price || lvl == 10) return;
			GameManager.Instance.playerInfo.xpCurrency -= water_price;
			GameManager.Instance.playerInfo.PWATER += 1;

			float w_percentage = GetLevelOfStat (type) / 10f;
			items [type].SetValue (w_percentage, calc_price(GetLevelOfStat(type)));
			this.gold.text = GameManager.Instance.playerInfo.xpCurrency.ToString ();

			break;
		}

        GameManager.Instance.SavePlayerData();

	}

}
