/*
 * Holds the player's upgrade points, HP, MP, strength, gold and point price, loads them from
 * PlayerPrefs in Start and shows them in GUI texts every frame. Buttons call AddHP, AddMP, AddSTR
 * or PurchasePoint, which change the values and then call updatePrefs to save everything and
 * reload the current level. Each plus button is shown only while enough points remain for its
 * upgrade (1, 2 or 3).
 */
using UnityEngine;

public class UpgradeManager : MonoBehaviour {
	
	public GUIText UpgradePointsTXT;
	public int UpgradePointsPref;
	public int UpgradePoints;
	public GUIText HPTXT;
	public GUIText MPTXT;
	public GUIText STRTXT;
	public GUITexture HPplus;
	public GUITexture MPplus;
	public GUITexture STRplus;
	public int HPpref;
	public int MPpref;
	public int STRpref;
	public int HP;
	public int MP;
	public int STR;
	public GUIText BuyTXT;
	public int pointCostPref;
	public int pointCost;
	public GUIText CurrentGoldTXT;
	public int goldpref;
	public int gold;
	
	void Start () {
		// Missing keys read as 0, so a fresh save starts with zero stats, gold and points.
		HPpref = PlayerPrefs.GetInt("MaxHP");
		MPpref = PlayerPrefs.GetInt("MaxMana");
		STRpref = PlayerPrefs.GetInt("StrengthMod");
		pointCostPref = PlayerPrefs.GetInt("PointCost");
		goldpref = PlayerPrefs.GetInt("Gold");
		UpgradePointsPref = PlayerPrefs.GetInt("UpgradePoints");
		
		HP = HPpref;
		MP = MPpref;
		STR = STRpref;
		pointCost = pointCostPref;
		gold = goldpref;
		UpgradePoints = UpgradePointsPref;
	}
	
	void Update() {
		// Price floor: a stored cost of 0 from a fresh save is raised to 25 before it is shown.
		if (pointCost < 25)
		{
			pointCost = 25;
		}
		
		UpgradePointsTXT.text = "Total Points: " + UpgradePoints;
		HPTXT.text = "" + HP;
		MPTXT.text = "" + MP;
		STRTXT.text = "" + STR;
		BuyTXT.text = "Buy Point(" + pointCost + ")";
		CurrentGoldTXT.text = "Current Gold: " + gold;
		
		if (UpgradePoints >= 1)
		{
			HPplus.gameObject.SetActive(true);
		}
		else if (UpgradePoints < 1)
		{
			HPplus.gameObject.SetActive(false);
		}
		if (UpgradePoints >= 2)
		{
			MPplus.gameObject.SetActive(true);
		}
		else if (UpgradePoints < 2)
		{
			MPplus.gameObject.SetActive(false);
		}
		if (UpgradePoints >= 3)
		{
			STRplus.gameObject.SetActive(true);
		}
		else if (UpgradePoints < 3)
		{
			STRplus.gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// There is no point check here; UpgradeButton tests UpgradePoints before sending the message.
	/// </summary>
	public void AddHP () {
		UpgradePoints -= 1;
		HP += 10;
		updatePrefs();
	}

	public void AddMP () {
		UpgradePoints -= 2;
		MP += 10;
		updatePrefs();
	}
	
	public void AddSTR () {
		UpgradePoints -= 3;
		STR += 1;
		updatePrefs();
	}
	
	/// <summary>
	/// Example: with a cost of 25 and 100 gold, gold becomes 75, the cost becomes 30 and points
	/// rise by 1; the cost is capped at 99999.
	/// </summary>
	public void PurchasePoint () {
		gold -= pointCost;
		pointCost += 5;
		if (pointCost > 99999)
		{
			pointCost = 99999;
		}
		UpgradePoints += 1;
		updatePrefs();
	}
	public void updatePrefs () {
		PlayerPrefs.SetInt("UpgradePoints", UpgradePoints);
		UpgradePointsPref = PlayerPrefs.GetInt("UpgradePoints");
		UpgradePoints = UpgradePointsPref;
		
		PlayerPrefs.SetInt("MaxHP", HP);
		HPpref = PlayerPrefs.GetInt("MaxHP");
		HP = HPpref;
		
		PlayerPrefs.SetInt("MaxMana", MP);
		MPpref = PlayerPrefs.GetInt("MaxMana");
		MP = MPpref;
		
		PlayerPrefs.SetInt("StrengthMod", STR);
		STRpref = PlayerPrefs.GetInt("StrengthMod");
		STR = STRpref;
		
		PlayerPrefs.SetInt("Gold", gold);
		goldpref = PlayerPrefs.GetInt("Gold");
		gold = goldpref;
		
		PlayerPrefs.SetInt("PointCost", pointCost);
		pointCostPref = PlayerPrefs.GetInt("PointCost");
		pointCost = pointCostPref;
		// Reloading the level runs Start again, which reads back the values just saved.
		Application.LoadLevel(Application.loadedLevel);
	}
}
