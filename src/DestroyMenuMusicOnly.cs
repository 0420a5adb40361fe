/*
 * Applies the MusicOn preference to this object's AudioSource, muting it for 1 and setting volume
 * 0.2 for 0. This runs in Awake and every LateUpdate, so a changed setting takes effect within a
 * frame. Awake also destroys an active object named Music if one is present.
 */
using System;
using UnityEngine;

public class DestroyMenuMusicOnly : MonoBehaviour
{
    private void Awake()
    {
        // A missing key is created as 0, which means music plays.
        if (!PlayerPrefs.HasKey("MusicOn"))
        {
            PlayerPrefs.SetInt("MusicOn", 0);
        }
        this.musicon = PlayerPrefs.GetInt("MusicOn");
        // Any other stored value keeps the current volume.
        if (this.musicon == 1)
        {
            base.gameObject.GetComponent<AudioSource>().volume = 0f;
        }
        else if (this.musicon == 0)
        {
            base.gameObject.GetComponent<AudioSource>().volume = 0.2f;
        }
        this.Music = GameObject.Find("Music");
        if (this.Music != null)
        {
            UnityEngine.Object.Destroy(this.Music);
        }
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
