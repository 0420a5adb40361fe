/*
 * Shows the attached TrailRenderer only while the player's melee1 flag is set, rechecking every
 * frame.
 */
using UnityEngine;

public class WeaponTrail : MonoBehaviour {

	public PlayerMovementLayered player;
	
	
	public TrailRenderer trail;
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerMovementLayered>();
		trail = gameObject.GetComponent<TrailRenderer>();
	}
	
	void Update () {
		// Objects without a TrailRenderer skip the toggle entirely.
		if (trail != null) {
			if (player.melee1) {
			trail.enabled = true;
		} else if (!player.melee1) {trail.enabled = false;}
		}
	}
}
