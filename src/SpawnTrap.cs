/*
 * When the Player enters, sends Spawn to Reciever and destroys itself, so it fires once.
 */
using UnityEngine;

public class SpawnTrap : MonoBehaviour 
{
	public GameObject Reciever;

	void OnTriggerEnter(Collider other) 
	{
		if(other.collider.tag == "Player")
		{
			Reciever.SendMessage("Spawn");
			Destroy(this.gameObject);
		}
	}
}
