/*
 * Sets this object's AudioSource volume from the MusicOn preference, with 1 muting it and 0
 * setting it to 0.2. This runs in Awake and again every LateUpdate. Awake also destroys the object
 * named Music.
 */
using System;
using UnityEngine;

public class DestroyMusic : MonoBehaviour
{
    private void Awake()
    {
        // When the key is absent it is stored as 0, so music starts on.
        if (!PlayerPrefs.HasKey("MusicOn"))
        {
            PlayerPrefs.SetInt("MusicOn", 0);
        }
        this.musicon = PlayerPrefs.GetInt("MusicOn");
        if (this.musicon == 1)
        {
            base.gameObject.GetComponent<AudioSource>().volume = 0f;
        }
        else if (this.musicon == 0)
        {
            base.gameObject.GetComponent<AudioSource>().volume = 0.2f;
        }
        this.Music = GameObject.Find("Music");
        // The result of Find goes to Destroy without a null test.
        UnityEngine.Object.Destroy(this.Music);
    }

    private void LateUpdate()
    {
        if (!PlayerPrefs.HasKey("MusicOn"))
        {
            PlayerPrefs.SetInt("MusicOn", 0);
        }
        this.musicon = PlayerPrefs.GetInt("MusicOn");
        if (this.musicon == 1)
        {
            base.gameObject.GetComponent<AudioSource>().volume = 0f;
        }
        else if (this.musicon == 0)
        {
            base.gameObject.GetComponent<AudioSource>().volume = 0.2f;
        }
    }

    private GameObject Music;

    public int musicon;
}
