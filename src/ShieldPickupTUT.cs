/*
 * Rolls a shield ID for a tutorial pickup on start. ShieldPickedup equips that shield on the
 * player, counts a tutorial objective, posts a log tip and sets die on the parent's
 * PickupTerrainCollide. Rolls of 0-60 (61 of 101 values) use the common pool, 61-90 (30) the
 * uncommon pool and 91-100 (10) the rare pool. A random index into the chosen pool then gives the
 * ID.
 */
using System;
using UnityEngine;

public class ShieldPickupTUT : MonoBehaviour
{
    private void Awake()
    {
        this.tutProgress = GameObject.FindGameObjectWithTag("Tut");
        this.Player = GameObject.FindGameObjectWithTag("Player");
    }

    private void Start()
    {
        this.num = UnityEngine.Random.Range(this.chancemin, this.chancemax);
        if (this.num <= 60)
        {
            // The index runs from 0 to Length-1, so an empty pool makes the read throw.
            this.num2 = UnityEngine.Random.Range(0, this.CommonDrops.Length);
            this.shieldnumber = this.CommonDrops[this.num2];
        }
        else if (this.num >= 61 && this.num <= 90)
        {
            this.num2 = UnityEngine.Random.Range(0, this.UncommonDrops.Length);
            this.shieldnumber = this.UncommonDrops[this.num2];
        }
        else if (this.num >= 91 && this.num <= 100)
        {
            this.num2 = UnityEngine.Random.Range(0, this.RareDrops.Length);
            this.shieldnumber = this.RareDrops[this.num2];
        }
    }

    /// <summary>
    /// Each call equips again and counts another objective. die on the parent is what ends the
    /// pickup.
    /// </summary>
    public void ShieldPickedup()
    {
        this.Player.GetComponent<PlayerEquipment>().EquipShield(this.shieldnumber);
        this.tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted++;
        GameObject gameObject = GameObject.FindGameObjectWithTag("Log");
        gameObject.SendMessage("AddLog", "Pro Tip: You will replace your current item if you accept another");
        base.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
    }

    public GameObject tutProgress;

    public GameObject Player;

    public int shieldnumber;

    public int[] CommonDrops;

    public int[] UncommonDrops;

    public int[] RareDrops;

    public int num;

    public int num2;

    private int chancemin;

    private int chancemax = 101;
}
