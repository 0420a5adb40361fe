/*
 * Rolls a spell number for a tutorial pickup on start and maps numbers 1 to 4 to a spell name.
 * Pickedup sends UnlockSpell with the number to the player, counts a tutorial objective, posts a
 * log tip and sets die on the parent's PickupTerrainCollide. Rolls run from 0 to 100: 0-50 use the
 * common pool, 51-90 the uncommon pool and 91-100 the rare pool.
 */
using System;
using UnityEngine;

public class SpellPickupTUT : MonoBehaviour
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
            // A random index from 0 to Length-1 picks the number. With an empty pool, index 0 is
            // out of range and the read throws.
            this.num2 = UnityEngine.Random.Range(0, this.CommonDrops.Length);
            this.spellnumber = this.CommonDrops[this.num2];
        }
        else if (this.num >= 51 && this.num <= 90)
        {
            this.num2 = UnityEngine.Random.Range(0, this.UncommonDrops.Length);
            this.spellnumber = this.UncommonDrops[this.num2];
        }
        else if (this.num >= 91)
        {
            this.num2 = UnityEngine.Random.Range(0, this.RareDrops.Length);
            this.spellnumber = this.RareDrops[this.num2];
        }
        // For example, a roll of 95 from a rare pool holding only 4 sets spellname to "mage
        // light".
        if (this.spellnumber == 1)
        {
            this.spellname = "fireball";
        }
        if (this.spellnumber == 2)
        {
            this.spellname = "firewave";
        }
        if (this.spellnumber == 3)
        {
            this.spellname = "heal";
        }
        if (this.spellnumber == 4)
        {
            this.spellname = "mage light";
        }
    }

    public void Pickedup()
    {
        // SendMessage calls UnlockSpell on each component of the player object that defines it.
        this.Player.SendMessage("UnlockSpell", this.spellnumber);
        this.tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted++;
        GameObject gameObject = GameObject.FindGameObjectWithTag("Log");
        gameObject.SendMessage("AddLog", "Pro Tip: Spells cost Mana to use (the blue number below)");
        base.transform.parent.GetComponent<PickupTerrainCollide>().die = true;
    }

    public GameObject tutProgress;

    public GameObject Player;

    public int spellnumber;

    public string spellname;

    public int[] CommonDrops;

    public int[] UncommonDrops;

    public int[] RareDrops;

    public int num;

    public int num2;

    private int chancemin;

    private int chancemax = 101;
}
