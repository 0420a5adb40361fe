/*
 * Tracks the highest finished story level, loaded from PlayerPrefs in Start.
 */
using UnityEngine;

public class StoryCompletion : MonoBehaviour
{
    public int HighestLevelCompleted;
    	// Use this for initialization
	void Start () 
    {
        HighestLevelCompleted = PlayerPrefs.GetInt("HighestLevelCompleted");
	}

    /// <summary>
    /// Only raises the value and saves on increase; at 3, Check(2) does nothing and Check(5) stores
    /// 5.
    /// </summary>
    public void Check(int levelnum)
    {
        if (levelnum > HighestLevelCompleted)
        {
            HighestLevelCompleted = levelnum;
            save();
        }
    }

    void save()
    {
        PlayerPrefs.SetInt("HighestLevelCompleted", HighestLevelCompleted);
    }
    /// <summary>
    /// Zeroes the value in memory only; the saved key is written separately.
    /// </summary>
    public void DeleteHighest()
    {
        HighestLevelCompleted = 0;
    }
}
