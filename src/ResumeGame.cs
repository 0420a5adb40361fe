/*
 * When this GUI element is clicked, calls unpause on the tagged LevelManager, which toggles its
 * pause.
 */
using UnityEngine;

public class ResumeGame : MonoBehaviour {
    public GameObject LevelManager;
    // Use this for initialization
    void Start()
    {
        LevelManager = GameObject.FindGameObjectWithTag("LevelManager");
    }

    void OnMouseDown()
    {
        LevelManager.GetComponent<LevelManager>().unpause();
    }
}
