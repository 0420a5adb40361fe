/*
 * Spawns a set number of enemies at random spawner points, at most one per spawnrate seconds, and
 * then a single boss. Each frame, Update picks a random spawner and a random prefab from the first
 * numberOfTypes, instantiates it, decrements totalEnemies and sets the next spawn time. When none
 * remain, it instantiates Boss at BossLP's position and rotation.
 */
using UnityEngine;


public class SurvivalGameScript : MonoBehaviour {
	
	public int totalEnemies;
	public GameObject[] Spawners;
	public int numberOfTypes;
	public int enemyNumber;
	public GameObject FirstEnemy;
	public GameObject SecondEnemy;
	public GameObject ThirdEnemy;
	public GameObject ForthEnemy;
	
	public bool BossSpawned = false;
	public GameObject Boss;
	public Transform BossLP;
	
	public float spawnrate;
	/// <summary>
	/// Earliest Time.time at which the next enemy may spawn; it starts at 0, so the first spawn
	/// needs no wait.
	/// </summary>
	private float spawntime;
	
	void Start () {
		
	}
	
	void Update () {
		if (totalEnemies > 0)
		{
			if(Time.time > spawntime) {
				int randomSpawn = Random.Range(0, Spawners.Length);
				// A numberOfTypes outside 1 to 4 matches no branch, so no enemy is created, yet
				// the count still drops and the timer still resets.
				if (numberOfTypes == 1)
				{
					Instantiate(FirstEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
				}
				if (numberOfTypes == 2)
				{
					// Integer Random.Range excludes its upper bound, so this yields 0 or 1;
					// likewise 0 to 2 and 0 to 3 below.
					int randomType = Random.Range(0,2);
					if (randomType == 0)
					{
						Instantiate(FirstEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
					if (randomType == 1)
					{
						Instantiate(SecondEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
				}
				if (numberOfTypes == 3)
				{
					int randomType = Random.Range(0,3);
					if (randomType == 0)
					{
						Instantiate(FirstEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
					if (randomType == 1)
					{
						Instantiate(SecondEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
					if (randomType == 2)
					{
						Instantiate(ThirdEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
				}
				if (numberOfTypes == 4)
				{
					int randomType = Random.Range(0,4);
					if (randomType == 0)
					{
						Instantiate(FirstEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
					if (randomType == 1)
					{
						Instantiate(SecondEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
					if (randomType == 2)
					{
						Instantiate(ThirdEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
					if (randomType == 3)
					{
						Instantiate(ForthEnemy, Spawners[randomSpawn].transform.position, Spawners[randomSpawn].transform.rotation);
					}
				}
				totalEnemies--;
				spawntime = Time.time + spawnrate;
			}
		}
		else if (totalEnemies == 0 && BossSpawned == false)
		{
			BossSpawned = true;
			// Together with BossSpawned, pushing the count to -1 keeps both branches from firing
			// again.
			totalEnemies--;
			Instantiate(Boss, BossLP.position, BossLP.rotation);
		}
	}
}
