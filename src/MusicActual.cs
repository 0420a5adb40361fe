/*
 * Plays persistent level music whose volume follows the MusicOn preference: 1 mutes it, 0 sets
 * 0.2, and any other value leaves the volume unchanged. Awake seeds the preference and applies it
 * before the duplicate check. LateUpdate reapplies it every frame, so a change made elsewhere
 * takes effect at once. Start removes the object named MapMusic so the map music stops.
 */
using UnityEngine;

public class MusicActual : MonoBehaviour
{

    GameObject MapMusic;
    public int musicon;
    public static MusicActual Instance; 
	// Use this for initialization
	void Start () {
        MapMusic = GameObject.Find("MapMusic");
        if (MapMusic != null)
        {
            Destroy(MapMusic);
        }
        DontDestroyOnLoad(gameObject);
	}

    void Awake()
    {
        if (!PlayerPrefs.HasKey("MusicOn"))
        {
            PlayerPrefs.SetInt("MusicOn", 0);
        }
        musicon = PlayerPrefs.GetInt("MusicOn");
        if (musicon == 1)
        {
            gameObject.GetComponent<AudioSource>().volume = 0;
        }
        else if (musicon == 0)
        {
            gameObject.GetComponent<AudioSource>().volume = 0.2f;
        }
        // The volume was already set on this copy above, but a duplicate is destroyed here, so
        // only the surviving Instance keeps playing.
        if (Instance)
        {
            DestroyImmediate(gameObject);
        }
        else
        {
            DontDestroyOnLoad(gameObject);
            Instance = this;
        }
    }
    void LateUpdate()
    {
        if (!PlayerPrefs.HasKey("MusicOn"))
        {
            PlayerPrefs.SetInt("MusicOn", 0);
        }
        musicon = PlayerPrefs.GetInt("MusicOn");
        if (musicon == 1)
        {
            gameObject.GetComponent<AudioSource>().volume = 0;
        }
        else if (musicon == 0)
        {
            gameObject.GetComponent<AudioSource>().volume = 0.2f;
        }
    }
}
