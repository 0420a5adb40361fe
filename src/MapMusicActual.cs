/*
 * Keeps one map-music object alive across scene loads; Awake destroys any later copy while
 * Instance is set.
 */
using UnityEngine;

public class MapMusicActual : MonoBehaviour
{
    public static MapMusicActual Instance; 
	// Use this for initialization
	void Start () {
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
}
