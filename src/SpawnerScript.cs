/*
 * Spawns a random number of enemies at SpawnPoint, one per second, while the Player is within
 * DistanceToSpawn. Leaving range pauses spawning without resetting the remaining count.
 */
using UnityEngine;

public class SpawnerScript : MonoBehaviour 
{
	float DistanceToPlayer;
	GameObject Player;
	
	public GameObject[] Enemies;
	public float DistanceToSpawn;
	public Transform SpawnPoint;
	
	public int numberOfEnemies;
	public int minEnemies;
	public int maxEnemies;
	private float firetime = 0;
	private float firerate = 1.0f;
	
	// Use this for initialization
	void Start () 
	{
		Player = GameObject.FindGameObjectWithTag("Player");
		// Integer Random.Range excludes its upper bound, hence the + 1: minEnemies 2 and
		// maxEnemies 4 give 2, 3 or 4.
		numberOfEnemies = Random.Range(minEnemies,maxEnemies + 1);
	}
	
	// Update is called once per frame
	void Update () 
	{

		DistanceToPlayer = Vector3.Distance(transform.position, Player.transform.position);
		if(DistanceToPlayer <= DistanceToSpawn)
		{
			if(numberOfEnemies > 0 && Time.time > firetime)
			{
				Instantiate(Enemies[Random.Range(0,Enemies.Length)],SpawnPoint.position, SpawnPoint.rotation);
				numberOfEnemies = numberOfEnemies -1;
				firetime = Time.time + firerate;
			}
		}
	}
}
