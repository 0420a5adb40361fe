/*
 * Applies and stores the display mode from two PlayerPrefs values: ResolutionNumber picks one of
 * five fixed sizes and fullscreen holds 1 or 0. Awake applies the saved pair at startup, and
 * ChangeRes applies and saves a new size index. ToggleFull saves the fullscreen flag, then
 * reapplies the current size through ChangeRes.
 */
using UnityEngine;

public class ResolutionManager : MonoBehaviour
{
    public int resolutionDataNumber;
    public int full;
    public bool fullscreen;
	// Use this for initialization
	void Awake () 
    {
        // Missing keys read as 0, so a first run gets 800x600 windowed.
        resolutionDataNumber = PlayerPrefs.GetInt("ResolutionNumber");
        full = PlayerPrefs.GetInt("fullscreen");
        // A stored value other than 0 or 1 leaves fullscreen at its serialized value.
        if (full == 0)
        {
            fullscreen = false;
        }
        if (full == 1)
        {
            fullscreen = true;
        }
        if (resolutionDataNumber == 0)
        {
            Screen.SetResolution(800, 600, fullscreen);
        }
        if (resolutionDataNumber == 1)
        {
            Screen.SetResolution(1024, 768, fullscreen);
        }
        if (resolutionDataNumber == 2)
        {
            Screen.SetResolution(1280, 720, fullscreen);
        }
        if (resolutionDataNumber == 3)
        {
            Screen.SetResolution(1440, 900, fullscreen);
        }
        if (resolutionDataNumber == 4)
        {
            Screen.SetResolution(1920, 1080, fullscreen);
        }
	}

    /// <summary>
    /// Index 0 is 800x600, rising to 4 at 1920x1080. An index outside 0 to 4 changes nothing on
    /// screen but is still saved.
    /// </summary>
    public void ChangeRes(int num)
    {
        resolutionDataNumber = num;
        if (resolutionDataNumber == 0)
        {
            Screen.SetResolution(800, 600, fullscreen);
        }
        if (resolutionDataNumber == 1)
        {
            Screen.SetResolution(1024, 768, fullscreen);
        }
        if (resolutionDataNumber == 2)
        {
            Screen.SetResolution(1280, 720, fullscreen);
        }
        if (resolutionDataNumber == 3)
        {
            Screen.SetResolution(1440, 900, fullscreen);
        }
        if (resolutionDataNumber == 4)
        {
            Screen.SetResolution(1920, 1080, fullscreen);
        }
        PlayerPrefs.SetInt("ResolutionNumber", resolutionDataNumber);
    }
    /// <summary>
    /// Saves the flag before reapplying, so the next Awake restores the same mode.
    /// </summary>
    public void ToggleFull(bool status)
    {
        fullscreen = status;
        if (fullscreen)
        {
            full = 1;
        }
        if (!fullscreen)
        {
            full = 0;
        }
        PlayerPrefs.SetInt("fullscreen", full);
        ChangeRes(resolutionDataNumber);
     }
}
