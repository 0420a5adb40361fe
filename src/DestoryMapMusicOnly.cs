/*
 * Sets this object's AudioSource volume from the MusicOn preference, muting it for 1 and setting
 * 0.2 for 0. This runs in Awake and again every LateUpdate, so a changed preference applies within
 * a frame. Awake also destroys an active object named MapMusic if one exists. Completed swaps in
 * the success clip and plays it.
 */
using System;
using UnityEngine;

public class DestoryMapMusicOnly : MonoBehaviour
{
    private void Awake()
    {
        // A missing key is written as 0, so on first run music plays at volume 0.2.
        if (!PlayerPrefs.HasKey("MusicOn"))
        {
            PlayerPrefs.SetInt("MusicOn", 0);
        }
        this.musicon = PlayerPrefs.GetInt("MusicOn");
        // Any stored value other than 0 or 1 leaves the volume as it was.
        if (this.musicon == 1)
        {
            base.gameObject.GetComponent<AudioSource>().volume = 0f;
        }
        else if (this.musicon == 0)
        {
            base.gameObject.GetComponent<AudioSource>().volume = 0.2f;
        }
        this.MapMusic = GameObject.Find("MapMusic");
        // Find sees only active objects with that name. When none exists, nothing is destroyed.
        if (this.MapMusic != null)
        {
            UnityEngine.Object.Destroy(this.MapMusic);
        }
    }

    public void Completed()
    {
        // Assigning a new clip replaces the current music, and Play starts the new clip from its
        // beginning.
        base.gameObject.GetComponent<AudioSource>().clip = this.success;
        base.gameObject.GetComponent<AudioSource>().Play();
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

    private GameObject MapMusic;

    public AudioClip success;

    public int musicon;
}
