/*
 * Picks one drop prefab at start and spawns it at this object's position whenever Spawn is called,
 * so every call gives the same prefab.
 */
using UnityEngine;

public class EnemyDrops : MonoBehaviour {
    public GameObject[] CommonDrops;
    public GameObject[] UncommonDrops;
    public GameObject[] RareDrops;

    public GameObject ObjectToSpawn;
    public int num;
    public int num2;
    private int chancemin = 0;
    private int chancemax = 101;

    void Start()
    {
        // Integer Random.Range excludes the maximum, so num runs 0 to 100: 0–89 picks common (90
        // of 101 rolls), 90–98 uncommon (9), 99–100 rare (2).
        num = Random.Range(chancemin, chancemax);
        
         if (num <= 89)
        {
            num2 = Random.Range(0, CommonDrops.Length);
            ObjectToSpawn = CommonDrops[num2];
        }
         else if (num >=90 && num <=98)
         {

             num2 = Random.Range(0, UncommonDrops.Length);
             ObjectToSpawn = UncommonDrops[num2];
         }
         else if (num >= 99)
         {

             num2 = Random.Range(0, RareDrops.Length);
             ObjectToSpawn = RareDrops[num2];
         }


    }
	 public void Spawn()
    {
        Instantiate(ObjectToSpawn, transform.position, Quaternion.identity);
    }
}
