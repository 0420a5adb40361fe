/*
 * Keeps a single persistent sound object across scenes by destroying duplicates in Awake.
 * SwordSlash plays the sword clip as a one-shot on its AudioSource.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
    public AudioClip SwordClick;

    public int musicon;
    public static Music Instance;
    // Use this for initialization
    void Start()
    {
        
        DontDestroyOnLoad(gameObject);

    }
    void Awake()
    {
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
    public void SwordSlash()
    {
        audio.PlayOneShot(SwordClick);
    }
}
