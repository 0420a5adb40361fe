/*
 * Spawn places one randomly chosen Enemies prefab plus SpawnParticle at each of three spawn
 * points, then destroys this object so it spawns only once.
 */
using UnityEngine;

public class SpawnTrapReciever : MonoBehaviour 
{
	public GameObject[] Enemies;
	public Transform SpawnPoint1, SpawnPoint2, SpawnPoint3;
	public GameObject SpawnParticle;

	public void Spawn () 
	{
		// Each point draws its own index from 0 to Enemies.Length - 1, so the same enemy can
		// appear more than once.
		int rolling1 = Random.Range(0,Enemies.Length);	
		Instantiate(Enemies[rolling1],SpawnPoint1.position, SpawnPoint1.rotation);
		Instantiate(SpawnParticle,SpawnPoint1.position, SpawnPoint1.rotation);
		int rolling2 = Random.Range(0,Enemies.Length);	
		Instantiate(Enemies[rolling2],SpawnPoint2.position, SpawnPoint2.rotation);
		Instantiate(SpawnParticle,SpawnPoint2.position, SpawnPoint2.rotation);
		int rolling3 = Random.Range(0,Enemies.Length);	
		Instantiate(Enemies[rolling3],SpawnPoint3.position, SpawnPoint3.rotation);
		Instantiate(SpawnParticle,SpawnPoint3.position, SpawnPoint3.rotation);
		Destroy(this.gameObject);
	}
}
