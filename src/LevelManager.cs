/*
 * Runs the in-level HUD and pause state. Awake spawns copies of the assigned GUI prefabs, Start
 * finds the pause and death-quit overlays by tag and hides them, and Update toggles pause from the
 * keyboard while keeping the kill bonus current. Pause state lives in paused and Time.timeScale,
 * and unpause (which ResumeGame calls) shares it. dead is set by deathGUI and read by QuitLevel.
 */
using UnityEngine;
using System.Collections.Generic; // Required when Using Dictionaries.



public class LevelManager : MonoBehaviour
{
    public GUITexture AcceptButton;
    public GUIText AcceptDeleteText;
    public GUITexture Backdrop;
    public GUITexture CurrentSpell;
    public GUITexture DeclineButton;
    public GUITexture ExpBar;
    public GUITexture HelmPickupGUI;
    public GUIText Log;
    public GUIText PlayerExp;
    public GUIText PlayerGold;
    public GUIText PlayerHealth;
    public GUIText PlayerLevel;
    public GUIText PlayerMana;
    public GUITexture ShieldPickupGUI;
    public GUITexture SwordPickupGUI;

    public GUITexture ATKSYMBOL;
    public GUITexture DEFSYMBOL;

    public GUITexture Paused;
    public GameObject Pause;
    /// <summary>
    /// Kept in step with Time.timeScale: true while it is 0, false while it is 1.
    /// </summary>
    public bool paused;
    public GUITexture LevelComplete;

    public GUITexture DeathQuit;
    private GameObject DeathGUIQuit;
    public bool dead;

    public int BonusEXP;
    public int BaseBonus;
    public int kills;

    /// <summary>
    /// Only blocks entering pause; an active pause can still be ended by key or by unpause.
    /// </summary>
    public bool pauseallowed = true;

    void Awake()
    {
        // Start looks the overlays up by the tags Pause and DeathQuit, so tagged objects must
        // exist by then or its SetActive calls throw.
        Instantiate(AcceptButton);
        Instantiate(AcceptDeleteText);
        Instantiate(Backdrop);
        Instantiate(CurrentSpell);
        Instantiate(DeclineButton);
        Instantiate(ExpBar);
        Instantiate(HelmPickupGUI);
        Instantiate(Log);
        Instantiate(PlayerGold);
        Instantiate(ShieldPickupGUI);
        Instantiate(SwordPickupGUI);
        Instantiate(Paused);
        Instantiate(LevelComplete);
        Instantiate(DeathQuit);
    }
    // Use this for initialization
    void Start()
    {
        Pause = GameObject.FindGameObjectWithTag("Pause");
        DeathGUIQuit = GameObject.FindGameObjectWithTag("DeathQuit");
        Pause.SetActive(false);
        DeathGUIQuit.SetActive(false);
        pauseallowed = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P) || Input.GetKeyDown(KeyCode.Escape))
        {
            if (!paused && pauseallowed)
            {
                paused = true;
                Pause.gameObject.SetActive(true);
                // Time.timeScale 0 freezes time-scaled motion, but Update keeps running, so the
                // same keys can still resume.
                Time.timeScale = 0;
            }
            else if (paused)
            {
                paused = false;
                Pause.gameObject.SetActive(false);
                Time.timeScale = 1;
            }
        }
        // Recomputed every frame, for example BaseBonus 5 and kills 3 give 15.
        BonusEXP = BaseBonus * kills;
    }
    /// <summary>
    /// Despite the name it toggles: it pauses when not paused and resumes when paused, exactly like
    /// the key handler but without the pauseallowed check.
    /// </summary>
    public void unpause()
    {
        if (!paused)
        {
            paused = true;
            Pause.gameObject.SetActive(true);
            Time.timeScale = 0;
        }
        else if (paused)
        {
            paused = false;
            Pause.gameObject.SetActive(false);
            Time.timeScale = 1;
        }
    }
    /// <summary>
    /// Shows the quit overlay, and the dead flag lets QuitLevel accept a quit without the game
    /// being paused.
    /// </summary>
    public void deathGUI()
    {
        dead = true;
        DeathGUIQuit.SetActive(true);
    }
}
