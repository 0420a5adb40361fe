/*
 * Turns a click on this object into upgrade messages to the UpgradeManager, one for each set flag
 * whose point or gold cost the manager can currently afford.
 */
using UnityEngine;

public class UpgradeButton : MonoBehaviour {
	
	public bool HPplus;
	public bool MPplus;
	public bool STRplus;
	public bool Buy;
	public GameObject UpgradeManager;
	
	void Start () {
		// The manager is looked up by object name, so that object must be named UpgradeManager.
		UpgradeManager = GameObject.Find("UpgradeManager");
	}
	
	void OnMouseDown () {
		if (HPplus && UpgradeManager.GetComponent<UpgradeManager>().UpgradePoints >= 1)
		{
			UpgradeManager.SendMessage("AddHP");
		}
		if (MPplus && UpgradeManager.GetComponent<UpgradeManager>().UpgradePoints >= 2)
		{
			UpgradeManager.SendMessage("AddMP");
		}
		if (STRplus && UpgradeManager.GetComponent<UpgradeManager>().UpgradePoints >= 3)
		{
			UpgradeManager.SendMessage("AddSTR");
		}
		if (Buy && UpgradeManager.GetComponent<UpgradeManager>().gold >= UpgradeManager.GetComponent<UpgradeManager>().pointCost)
		{
			UpgradeManager.SendMessage("PurchasePoint");
		}
	}
}
