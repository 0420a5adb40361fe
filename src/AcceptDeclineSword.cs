/*
 * On click, sets either accept or decline on the Player's PlayerEquipment, chosen by AcceptButton;
 * it never clears either flag.
 */
using UnityEngine;

public class AcceptDeclineSword : MonoBehaviour 
{
	public bool AcceptButton;
	public GameObject Player;
	
	void Awake()
	{
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	
	void OnMouseDown () 
	{
		if(AcceptButton)
		{
			Player.GetComponent<PlayerEquipment>().accept = true;
		}else
		if(AcceptButton == false)
		{
			Player.GetComponent<PlayerEquipment>().decline = true;
		}
	}
}
