/*
 * May drop the coconut as a falling solid body after a random delay, and damages the player on
 * trigger contact, with an explosion effect, before destroying itself.
 */
using UnityEngine;
using System.Collections;

public class coconut : MonoBehaviour {
	 public GameObject ExplodeParticle;
	public int Damage;
	public bool droppednut;
	void Start () {
		if(droppednut == false){
			// The roll is 1 to 100, so 95 and above is a 6 in 100 chance. The drop delay is then 1
			// to 60 seconds.
			int num = Random.Range(1,101);
			if(num >= 95){
				StartCoroutine(Drop(Random.Range(1,61)));
			}
		}
	}
	IEnumerator Drop(int sec){
		yield return new WaitForSeconds(sec);
		// Turning the trigger off and enabling gravity lets the nut fall and collide like a solid
		// body.
		this.gameObject.GetComponent<BoxCollider>().isTrigger = false;
		gameObject.rigidbody.useGravity = true;
	}
	
	void OnTriggerEnter(Collider other){
		if (other.collider.tag == "Player") {
            Instantiate(ExplodeParticle, this.transform.position, Quaternion.identity);
			other.gameObject.GetComponent<PlayerHPandMana>().takeDamage(Damage);
			Destroy(this.gameObject);
		}
	}
}
