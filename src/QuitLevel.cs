/*
 * Handles clicks on quit and continue buttons, choosing the action from its flags. A
 * quit-without-save button returns to the Map scene when LevelManager reports paused or dead. A
 * level-complete button sends savegame to the player, then loads Map or Book. Each path first
 * restores Time.timeScale to 1, because pausing left it at 0 and that setting carries into the
 * next scene.
 */
using UnityEngine;

public class QuitLevel : MonoBehaviour
{
    public bool QuitWithoutSave;
    public bool LevelCompleteSave;
    public GameObject Player;
    public GameObject LevelManager;
    public bool GoToBook;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
        LevelManager = GameObject.FindGameObjectWithTag("LevelManager");
    }
    void OnMouseDown()
    {
        if (LevelManager.GetComponent<LevelManager>().paused && QuitWithoutSave)
        {
            Time.timeScale = 1;
            Application.LoadLevel("Map");
        }
        if (QuitWithoutSave && LevelManager.GetComponent<LevelManager>().dead)
        {
            Time.timeScale = 1;
            Application.LoadLevel("Map");
        }
        if (LevelCompleteSave)
        {
            if (!GoToBook)
            {
                Time.timeScale = 1;
                Player.SendMessage("savegame");
                Application.LoadLevel("Map");
            }
            else if (GoToBook)
            {
                Time.timeScale = 1;
                Player.SendMessage("savegame");
                Application.LoadLevel("Book");
            }
            
        }


    }
}
