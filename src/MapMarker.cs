/*
 * Drives one world-map icon that shows only when enough story progress is saved, shows its level
 * name on hover and loads its scene on click. Every frame it reads StoryCompletion on the object
 * tagged GameManager, so the icon unlocks as soon as HighestLevelCompleted reaches
 * HighestCompleteNeeded.
 */
using UnityEngine;

public class MapMarker : MonoBehaviour {
    public int HighestCompleteNeeded;
    private GameObject GameManager; 
    public string LevelName;
    public string LevelToLoad;
    public Texture2D OverTexture;
    public Texture2D NormalTexture;
    public GUIText MapNameText;
    // Use this for initialization
    void Start () {
        GameManager = GameObject.FindGameObjectWithTag("GameManager");
        // A single space serves as the blank label here and on exit and click.
        MapNameText.text = " ";
	}

    void Update()
    {
        // For example, needed 2 with completed 1 hides the icon; completed 2 shows it.
        if (GameManager.GetComponent<StoryCompletion>().HighestLevelCompleted >= HighestCompleteNeeded)
        {
            gameObject.guiTexture.enabled = true;
        }
        else if (GameManager.GetComponent<StoryCompletion>().HighestLevelCompleted < HighestCompleteNeeded)
        {
            gameObject.guiTexture.enabled = false;
        }
    }

    void OnMouseOver()
    {
        MapNameText.text = LevelName;
        gameObject.guiTexture.texture = OverTexture;
    }
    void OnMouseExit()
    {
        MapNameText.text = " ";
        gameObject.guiTexture.texture = NormalTexture;
    }
    void OnMouseDown()
    {
        MapNameText.text = " ";
        gameObject.guiTexture.texture = NormalTexture;
        Application.LoadLevel(LevelToLoad);
    }
}
