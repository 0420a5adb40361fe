/*
 * Two optional tutorial behaviours chosen by flags. With platform, this object is destroyed once
 * seven or more tutorial objectives are complete. With manaRestore, the player's Mana is refilled
 * to MaxMana whenever it drops below 5. Both are checked every frame.
 */
using System;
using UnityEngine;

public class MiscTUTscript : MonoBehaviour
{
    private void Awake()
    {
        this.tutProgress = GameObject.FindGameObjectWithTag("Tut");
        this.Player = GameObject.FindGameObjectWithTag("Player");
    }

    private void Update()
    {
        if (this.platform && this.tutProgress.GetComponent<TutorialProgressScript>().ObjectivesCompleted >= 7)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
        if (this.manaRestore && this.Player.GetComponent<PlayerHPandMana>().Mana < 5)
        {
            this.Player.GetComponent<PlayerHPandMana>().Mana = this.Player.GetComponent<PlayerHPandMana>().MaxMana;
        }
    }

    public GameObject tutProgress;

    public GameObject Player;

    public bool platform;

    public bool manaRestore;
}
