/*
 * Routes each trigger contact by the other collider's tag. Pickup, key and chest tags send a named
 * message to the touched object. Enemy tags read DAM from a stats component on that object's
 * parent and send it as takeDamage to this player object, where PlayerHPandMana.takeDamage
 * subtracts defense.
 */
using UnityEngine;

public class PlayerCollision : MonoBehaviour {

	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){
		if(other.collider.tag =="SpellPickup")
		{
			other.SendMessage("Pickedup");
		}
		if(other.collider.tag =="SwordPickup")
		{
			other.SendMessage("SwordPickedup");
		}
		if(other.collider.tag =="ShieldPickup")
		{
			other.SendMessage("ShieldPickedup");
		}
		if(other.collider.tag =="HelmetPickup")
		{
			other.SendMessage("HelmetPickedup");
		}
		if(other.collider.tag =="Key")
		{
			other.SendMessage("PickedupKey");
		}
		if(other.collider.tag =="Chest")
		{
			other.SendMessage("Check");
		}
		if(other.collider.tag =="EnemyBox")
		{
			// The touched object must have a parent carrying EnemyStats; otherwise this line
			// throws before any damage is sent.
			int Dam = other.transform.parent.GetComponent<EnemyStats>().DAM;
			gameObject.SendMessage("takeDamage",Dam);
		}
		if(other.collider.tag =="Tentacle")
		{
			int Dam = other.transform.parent.GetComponent<EnemyStats_Tentacle>().DAM;
			gameObject.SendMessage("takeDamage",Dam);
		}
		if(other.collider.tag =="EnemyBoxTUT")
		{
			int Dam = other.transform.parent.GetComponent<EnemyStatsTUT>().DAM;
			gameObject.SendMessage("takeDamage",Dam);
		}
		if(other.collider.tag =="KillBarrier")
		{
			// Barrier damage is fixed rather than read from a parent, so this tag needs no stats
			// component.
			int Dam = 1000000;
			gameObject.SendMessage("takeDamage",Dam);
		}
	}
}
