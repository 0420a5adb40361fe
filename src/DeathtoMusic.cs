/*
 * On start, finds the object tagged Music and destroys it, which ends whatever that object was
 * playing.
 */
using System;
using UnityEngine;

public class DeathtoMusic : MonoBehaviour
{
    private void Start()
    {
        this.Music = GameObject.FindGameObjectWithTag("Music");
        UnityEngine.Object.Destroy(this.Music);
    }

    private GameObject Music;
}
