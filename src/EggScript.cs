/*
 * After a random wait, replaces the egg with a chicken and a dust effect, the large pair for a
 * golden egg and the small pair otherwise, then destroys the egg.
 */
using UnityEngine;
using System.Collections;

public class EggScript : MonoBehaviour {
	public bool GoldenEgg;
	
	public GameObject ChickenSM;
	public GameObject ChickenLG;
	public GameObject DustParticle;
	public GameObject DustParticleLG;
	void Start () {
		StartCoroutine(SpawnDelay());
	}
	IEnumerator SpawnDelay(){
		// The int overload excludes 16, so the wait is a whole number of seconds from 2 to 15.
		yield return new WaitForSeconds(Random.Range(2,16));
		if(GoldenEgg){
			Instantiate(ChickenLG, this.transform.position, Quaternion.identity);
			Instantiate(DustParticleLG, this.transform.position, Quaternion.identity);
		}
		if(!GoldenEgg){
			Instantiate(ChickenSM, this.transform.position, Quaternion.identity);
			Instantiate(DustParticle, this.transform.position, Quaternion.identity);
		}
		Destroy(this.gameObject);
	}

}
