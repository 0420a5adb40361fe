/*
 * Each frame, shows the objective texture and activates the objective object at the index
 * ObjectivesCompleted, which TutorialXspot increases.
 */
using UnityEngine;

public class TutorialProgressScript : MonoBehaviour {
	 public int ObjectivesCompleted;
	public Texture2D[] ObjectiveGUIs;
	public GUITexture CurrentGUI;
	public GameObject[] ObjectiveObjects;
	
	void Start () {
	
	}
	
	void Update () {
		// Both arrays need an entry for every count reached. Earlier objects stay active, since
		// nothing here deactivates them.
		CurrentGUI.texture = ObjectiveGUIs[ObjectivesCompleted];
		ObjectiveObjects[ObjectivesCompleted].SetActive(true);
	
	}
}
