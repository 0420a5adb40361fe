/*
 * Mirrors a PlayerStats value into this object's GUIText every frame, using the Player-tagged
 * object found in Awake.
 */
using UnityEngine;

public class ATKDEFgui : MonoBehaviour 
{
	public GameObject Player;
	
	public bool ATKgui;
	
	public int PlayerAttack;
	public int PlayerDefense;

	void Awake()
	{
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void Update()
	{
		// ATKgui chooses the stat: true shows TotalDamageFinal, false shows TotalDef.
		if(ATKgui)
		{
			PlayerAttack = Player.GetComponent<PlayerStats>().TotalDamageFinal;
			gameObject.guiText.text = ""+PlayerAttack;
		}
		
		if(ATKgui == false)
		{
			PlayerDefense = Player.GetComponent<PlayerStats>().TotalDef;
			gameObject.guiText.text = ""+PlayerDefense;
		}
	}
}
