/*
 * Rolls a sword ID for a tutorial pickup on start. SwordPickedup equips that sword on the player,
 * counts a tutorial objective, posts a log tip and sets die on the parent's PickupTerrainCollide.
 * Rolls run from 0 to 100, with 0-50 taking the common pool, 51-90 the uncommon pool and 91-100
 * the rare pool, and a random index into that pool gives the ID.
 */
using System;
using UnityEngine;

public class SwordPickupTUT : MonoBehaviour
{
    private void Awake()
    {
        this.tutProgress = GameObject.FindGameObjectWithTag("Tut");
        this.Player = GameObject.FindGameObjectWithTag("Player");
    }

    private void Start()
    {
        this.num = UnityEngine.Random.Range(this.chancemin, this.chancemax);
        if (this.num <= 50)
        {
            // The index is always below Length, but an empty pool still gives 0 and the read
            // throws.
            this.num2 = UnityEngine.Random.Range(0, this.CommonDrops.Length);
            this.swordnumber = this.CommonDrops[this.num2];
        }
        else if (this.num >= 51 && this.num <= 90)
        {
            this.num2 = UnityEngine.Random.Range(0, this.UncommonDrops.Length);
            this.swordnumber = this.UncommonDrops[this.num2];
        }
        else if (this.num >= 91)
        {
            this.num2 = UnityEngine.Random.Range(0, this.RareDrops.Length);
            this.swordnumber = this.RareDrops[this.num2];
        }
    }

    /// <summary>
    /// Each call equips again and counts one more objective. die on the parent ends the pickup.
    /// </summary>
    public void SwordPickedup()
    {
        this.Player.GetComponent<PlayerEquipment>().EquipSword(this.swordnumber);
        this.tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted++;
        GameObject gameObject = GameObject.FindGameObjectWithTag("Log");
        gameObject.SendMessage("AddLog", "Pro Tip: Later you will see info on the weapon. Read it.");
        base.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
    }

    public GameObject tutProgress;

    public GameObject Player;

    public int swordnumber;

    public int[] CommonDrops;

    public int[] UncommonDrops;

    public int[] RareDrops;

    public int num;

    public int num2;

    private int chancemin;

    /// <summary>
    /// With chancemin at 0, this exclusive bound gives 51 common, 40 uncommon and 10 rare values.
    /// </summary>
    private int chancemax = 101;
}
