/*
 * Rolls a helmet ID for a tutorial pickup on start. HelmetPickedup then equips that helmet on the
 * player, counts a tutorial objective, posts a log tip and sets die on the parent's
 * PickupTerrainCollide. The roll runs from 0 to 100: 0-50 uses the common pool, 51-90 the uncommon
 * pool and 91-100 the rare pool, and an index into that pool is then picked at random.
 */
using System;
using UnityEngine;

public class HelmetPickupTUT : MonoBehaviour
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
            // Random.Range(0, Length) yields an index from 0 to Length-1. An empty pool gives
            // index 0, and reading it throws.
            this.num2 = UnityEngine.Random.Range(0, this.CommonDrops.Length);
            this.helmetnumber = this.CommonDrops[this.num2];
        }
        else if (this.num >= 51 && this.num <= 90)
        {
            this.num2 = UnityEngine.Random.Range(0, this.UncommonDrops.Length);
            this.helmetnumber = this.UncommonDrops[this.num2];
        }
        else if (this.num >= 91)
        {
            this.num2 = UnityEngine.Random.Range(0, this.RareDrops.Length);
            this.helmetnumber = this.RareDrops[this.num2];
        }
    }

    /// <summary>
    /// Each call equips the helmet again and counts one more objective. Only die on the parent ends
    /// the pickup.
    /// </summary>
    public void HelmetPickedup()
    {
        this.Player.GetComponent<PlayerEquipment>().EquipHelmet(this.helmetnumber);
        this.tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted++;
        GameObject gameObject = GameObject.FindGameObjectWithTag("Log");
        gameObject.SendMessage("AddLog", "Pro Tip: Replaced items are always sold for 1 gold");
        base.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
    }

    public GameObject tutProgress;

    private GameObject Player;

    public int helmetnumber;

    public int[] CommonDrops;

    public int[] UncommonDrops;

    public int[] RareDrops;

    public int num;

    public int num2;

    private int chancemin;

    /// <summary>
    /// Together with chancemin at 0, the exclusive upper bound of 101 splits rolls into 51 common,
    /// 40 uncommon and 10 rare.
    /// </summary>
    private int chancemax = 101;
}
