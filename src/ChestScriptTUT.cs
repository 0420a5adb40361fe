/*
 * Runs a tutorial chest. On start it rolls three loot prefabs, each from a common, uncommon or
 * rare pool. When the player presses E inside its trigger, it opens once: it spends keys if the
 * chest is locked, plays the open animation, spawns the loot at three drop points and counts one
 * tutorial objective. Check works out from the player's key counts whether opening is allowed, and
 * shows or hides the Eplane prompt to match. allowed starts false, so pressing E does nothing
 * until Check has set it. Looted guards SpawnLoot, so its effects run only once.
 */
using System;
using UnityEngine;

public class ChestScriptTUT : MonoBehaviour
{
    private void Awake()
    {
        this.tutProgress = GameObject.FindGameObjectWithTag("Tut");
        this.Player = GameObject.FindGameObjectWithTag("Player");
        this.anim = base.gameObject.GetComponent<Animator>();
        // Reset here, so the chest starts unlooted whatever value the inspector holds.
        this.Looted = false;
    }

    private void Start()
    {
        // The int overload of Random.Range excludes its maximum, so rolls run from 0 to 100. That
        // gives 61 values to common (0-60), 38 to uncommon (61-98) and 2 to rare (99-100).
        this.num = UnityEngine.Random.Range(this.chancemin, this.chancemax);
        if (this.num <= 60)
        {
            // Random.Range(0, Length) gives an index from 0 to Length-1. With an empty pool the
            // index is 0, and reading it throws.
            this.num2 = UnityEngine.Random.Range(0, this.CommonDrops.Length);
            this.Loot1 = this.CommonDrops[this.num2];
        }
        else if (this.num >= 61 && this.num <= 98)
        {
            this.num2 = UnityEngine.Random.Range(0, this.UncommonDrops.Length);
            this.Loot1 = this.UncommonDrops[this.num2];
        }
        else if (this.num >= 99)
        {
            this.num2 = UnityEngine.Random.Range(0, this.RareDrops.Length);
            this.Loot1 = this.RareDrops[this.num2];
        }
        // The second and third rolls use other thresholds: 51 values go to common (0-50), 40 to
        // uncommon (51-90) and 10 to rare (91-100).
        this.drop = UnityEngine.Random.Range(this.chancemin, this.chancemax);
        if (this.drop <= 50)
        {
            this.drop2 = UnityEngine.Random.Range(0, this.CommonDrops.Length);
            this.Loot2 = this.CommonDrops[this.drop2];
        }
        else if (this.drop >= 51 && this.drop <= 90)
        {
            this.drop2 = UnityEngine.Random.Range(0, this.UncommonDrops.Length);
            this.Loot2 = this.UncommonDrops[this.drop2];
        }
        else if (this.drop >= 91)
        {
            this.drop2 = UnityEngine.Random.Range(0, this.RareDrops.Length);
            this.Loot2 = this.RareDrops[this.drop2];
        }
        this.numdrop = UnityEngine.Random.Range(this.chancemin, this.chancemax);
        if (this.numdrop <= 50)
        {
            this.numdrop2 = UnityEngine.Random.Range(0, this.CommonDrops.Length);
            this.Loot3 = this.CommonDrops[this.numdrop2];
        }
        else if (this.numdrop >= 51 && this.numdrop <= 90)
        {
            this.numdrop2 = UnityEngine.Random.Range(0, this.UncommonDrops.Length);
            this.Loot3 = this.UncommonDrops[this.numdrop2];
        }
        else if (this.numdrop >= 91)
        {
            this.numdrop2 = UnityEngine.Random.Range(0, this.RareDrops.Length);
            this.Loot3 = this.RareDrops[this.numdrop2];
        }
    }

    /// <summary>
    /// Each lock block overwrites allowed and the prompt's visibility, so when several lock flags
    /// are set the last block that runs wins. For example, with Locked and BossLockedx3 both set, 1
    /// key and 1 boss key, Locked sets allowed true, then BossLockedx3 sets it false.
    /// </summary>
    public void Check()
    {
        if (this.Locked)
        {
            if (this.Player.GetComponent<PlayerStats>().Keys >= 1)
            {
                this.allowed = true;
                this.Eplane.renderer.enabled = true;
            }
            else if (this.Player.GetComponent<PlayerStats>().Keys < 1)
            {
                this.allowed = false;
                this.Eplane.renderer.enabled = false;
            }
        }
        if (this.BossLocked)
        {
            if (this.Player.GetComponent<PlayerStats>().BossKeys >= 1)
            {
                this.allowed = true;
                this.Eplane.renderer.enabled = true;
            }
            else if (this.Player.GetComponent<PlayerStats>().BossKeys < 1)
            {
                this.allowed = false;
                this.Eplane.renderer.enabled = false;
            }
        }
        if (this.BossLockedx3)
        {
            // A triple-locked chest needs at least 3 boss keys. With 2 keys, allowed is false.
            if (this.Player.GetComponent<PlayerStats>().BossKeys >= 3)
            {
                this.allowed = true;
                this.Eplane.renderer.enabled = true;
            }
            else if (this.Player.GetComponent<PlayerStats>().BossKeys < 3)
            {
                this.allowed = false;
                this.Eplane.renderer.enabled = false;
            }
        }
        // An unlocked chest is enabled only while it is not looted. Once it is looted, allowed
        // keeps its last value, but the Looted check in SpawnLoot still blocks a second opening.
        if (!this.Locked && !this.BossLocked && !this.BossLockedx3 && !this.Looted)
        {
            this.allowed = true;
            this.Eplane.renderer.enabled = true;
        }
    }

    private void OnTriggerStay(Collider other)
    {
        // GetKeyDown is true only in the frame E went down, and this test runs only while the
        // player's collider stays in the trigger.
        if (other.collider.tag == "Player" && Input.GetKeyDown(KeyCode.E) && this.allowed)
        {
            this.SpawnLoot();
        }
    }

    /// <summary>
    /// Key costs are taken without checking counts here. The only gate in this class is allowed,
    /// tested in OnTriggerStay.
    /// </summary>
    public void SpawnLoot()
    {
        if (!this.Looted)
        {
            if (this.Locked)
            {
                this.Player.GetComponent<PlayerStats>().Keys--;
            }
            if (this.BossLocked)
            {
                this.Player.GetComponent<PlayerStats>().BossKeys--;
            }
            if (this.BossLockedx3)
            {
                this.Player.GetComponent<PlayerStats>().BossKeys -= 3;
            }
            // Looted is set before the loot spawns, so any later call returns at once.
            this.Looted = true;
            this.Open = true;
            // Sets the Animator parameter named Open from the Open field, which is now true.
            this.anim.SetBool("Open", this.Open);
            UnityEngine.Object.Destroy(this.Eplane);
            this.Particles.SetActive(true);
            // Each loot prefab spawns unrotated at its drop point. Because the three rolls cover
            // every value from 0 to 100, each Loot field always holds an entry from some pool.
            UnityEngine.Object.Instantiate(this.Loot1, this.dLp1.position, Quaternion.identity);
            UnityEngine.Object.Instantiate(this.Loot2, this.dLp2.position, Quaternion.identity);
            UnityEngine.Object.Instantiate(this.Loot3, this.dLp3.position, Quaternion.identity);
            this.tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted++;
            GameObject gameObject = GameObject.FindGameObjectWithTag("Log");
            gameObject.SendMessage("AddLog", "Pro Tip: Real chests will be better than this");
            // Removing the BoxCollider stops further trigger events from that collider.
            UnityEngine.Object.Destroy(base.gameObject.GetComponent<BoxCollider>());
        }
    }

    public GameObject tutProgress;

    private GameObject Player;

    private Animator anim;

    public bool Open;

    public GameObject Particles;

    public bool Looted;

    public bool allowed;

    public GameObject Eplane;

    public bool Locked;

    public bool BossLocked;

    public bool BossLockedx3;

    public GameObject[] CommonDrops;

    public GameObject[] UncommonDrops;

    public GameObject[] RareDrops;

    public Transform dLp1;

    public Transform dLp2;

    public Transform dLp3;

    /// <summary>
    /// Chosen once in Start and spawned by SpawnLoot.
    /// </summary>
    public GameObject Loot1;

    public GameObject Loot2;

    public GameObject Loot3;

    /// <summary>
    /// num, drop and numdrop are the rarity rolls; num2, drop2 and numdrop2 are the indexes picked
    /// in each pool.
    /// </summary>
    public int num;

    public int num2;

    public int drop;

    public int drop2;

    public int numdrop;

    public int numdrop2;

    private int chancemin;

    /// <summary>
    /// The exclusive upper bound of 101, with chancemin at 0, keeps rolls in 0 to 100.
    /// </summary>
    private int chancemax = 101;
}
