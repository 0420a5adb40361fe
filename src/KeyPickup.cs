/*
 * Adds a key or boss key to the player, and for level keys ends the level. Start deactivates the
 * tagged LevelComplete object and keeps the reference, because a tag search only finds active
 * objects. PickedupKey then reactivates it.
 */
using UnityEngine;

public class KeyPickup : MonoBehaviour {
	public GameObject Player;
	public int levelnumber;
	public GameObject GameManager;
	public GameObject LevelComplete;
	public bool BossKey;
	public bool given;
	public bool nonlevelKey;
	void Awake () {
		given = false;
		Player = GameObject.FindGameObjectWithTag("Player");
	}
void Start(){
		if (!nonlevelKey) {
			LevelComplete = GameObject.FindGameObjectWithTag("LevelComplete");
			GameManager = GameObject.FindGameObjectWithTag("GameManager");
			LevelComplete.SetActive(false);
		}
	
	}
	public void PickedupKey(){
		// Start skips this lookup for non-level keys, so it is done here when needed.
		if(GameManager == null){
			GameManager = GameObject.FindGameObjectWithTag("GameManager");
		}
		if (BossKey == false) {
			// given makes the key count only once, even if PickedupKey runs more than once.
			if (given == false){
				given = true;
				Player.GetComponent<PlayerStats>().Keys += 1;
			}
		}
		if (BossKey == true) {
			if(given == false){
				given = true;
			Player.GetComponent<PlayerStats>().BossKeys += 1;
			}
		}
		// Level keys play the completion music, start the player's Dance animation, report
		// levelnumber to StoryCompletion and end the level.
		if(nonlevelKey == false){
			GameObject TheMusic = GameObject.FindGameObjectWithTag("Music");
			TheMusic.SendMessage("Completed");
			Player.GetComponent<Animator>().SetBool("Dance",true);
			GameManager.GetComponent<StoryCompletion>().Check(levelnumber);
			LevelComplete.SetActive(true);
			// EndLevel gets true only for a boss key.
			if (!BossKey) {
				LevelComplete.GetComponent<LevelComplete> ().EndLevel (false);
			} else if (BossKey){
				LevelComplete.GetComponent<LevelComplete>().EndLevel(true);
			}
		}
		this.gameObject.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
	}
}
