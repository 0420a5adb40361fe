/*
 * Enables the one wood background GUITexture that matches the saved ResolutionNumber, with 0
 * through 4 mapping to wood800 through wood1920. An unset key reads as 0. Any other value enables
 * none, and nothing is ever disabled here.
 */
using UnityEngine;

public class MapManager : MonoBehaviour {

	public int resolutionDataNumber;
	public GUITexture wood800;
	public GUITexture wood1024;
	public GUITexture wood1280;
	public GUITexture wood1440;
	public GUITexture wood1920;
	
	void Awake()
	{
		resolutionDataNumber = PlayerPrefs.GetInt("ResolutionNumber");
		
		if(resolutionDataNumber == 0)
		{
			wood800.guiTexture.enabled = true;	
		}
		
		if(resolutionDataNumber == 1)
		{
			wood1024.guiTexture.enabled = true;		
		}
		
		if(resolutionDataNumber == 2)
		{
			wood1280.guiTexture.enabled = true;
		}
		
		if(resolutionDataNumber == 3)
		{
			wood1440.guiTexture.enabled = true;		
		}
		
		if(resolutionDataNumber == 4)
		{
			wood1920.guiTexture.enabled = true;	
		}
		
	}
}
