/*
 * Without plane, it swaps itself for a Ragdoll once HP falls to zero or below; with plane, it
 * sends Hawk "Check" when a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class PlayerMenu : MonoBehaviour {

	public int HP;
	public bool plane;

	public GameObject Hawk;
	public GameObject Ragdoll;
	
	void Update () {
		
		if(plane == false){
		
			if(HP <= 0){Instantiate(Ragdoll, transform.position, transform.rotation); Destroy (gameObject);}
		}
	}
	
	void OnTriggerEnter(Collider other){
	
		if(plane == true){
		
			if(other.collider.tag == "Player"){
			
				Hawk.SendMessage("Check");
			}
		}
	}
}
