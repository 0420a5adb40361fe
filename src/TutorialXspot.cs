/*
 * Trigger markers that move the tutorial forward. Plain markers count when the player walks in,
 * target markers when a PlayerSword collider hits them, and spell targets when a Fireball hits
 * them; the last two also give 1 EXP. An end marker instead saves through a message to the player
 * and loads PlaySelect.
 */
using UnityEngine;

public class TutorialXspot : MonoBehaviour {
	public GameObject tutProgress;
	public GameObject Player;
	public bool target;
	public bool Spelltarget;
	public bool hit;
	public bool end;
	
	void Awake () {
			Player = GameObject.FindGameObjectWithTag("Player");
			tutProgress = GameObject.FindGameObjectWithTag("Tut");
			
			hit = false;
	}
	void OnTriggerEnter(Collider other){
		if (other.collider.tag == "Player") {
			
				if (target == false) {
					// hit stops a second count in the same frame, because Destroy only takes
					// effect at the end of the frame.
					if (hit == false && end == false) {
						hit = true;
						tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted += 1;
						Destroy(this.gameObject);
					}
				}
			// The end check runs separately, so an end marker never counts as an objective.
			if (end == true) {
				Player.SendMessage("savegame");
				Application.LoadLevel("PlaySelect");
			}
				
		}

		if (other.collider.tag == "PlayerSword") {
			if (target == true) {
				if (hit == false) {
					hit = true;
					tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted += 1;
					
					Player.GetComponent<PlayerStats>().AddEXP(1);
					Destroy(this.gameObject);
				}
			}
		}
		if (other.collider.tag == "Fireball") {
			if (Spelltarget == true) {
				if (hit == false) {
					hit = true;
					tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted += 1;
					
					Player.GetComponent<PlayerStats>().AddEXP(1);
					Destroy(this.gameObject);
				}
			}
		}
			
	}

}
