/*
 * On player contact, plays the pickup sound at the coin's spot, adds one gold and destroys the
 * coin.
 */
using UnityEngine;

public class GoldCoin : MonoBehaviour {
	private GameObject Player;
	public AudioClip coinPickup;

	void Awake () {
		Player = GameObject.FindGameObjectWithTag("Player");
	}
	void OnTriggerEnter(Collider other){
		if (other.collider.tag == "Player") {
			// PlayClipAtPoint plays through its own temporary source, so the sound goes on after
			// the coin is destroyed.
			AudioSource.PlayClipAtPoint(coinPickup, this.transform.position);
			Player.GetComponent<PlayerStats>().Gold++;
			Destroy(this.gameObject);			
	}
	}
}
