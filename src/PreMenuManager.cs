/*
 * Plays the intro credits. A coroutine fades two logos in and out through GUItextureFade with
 * credit text, then loads MainMenu after about 18 seconds. Once the intro has been seen, the
 * BeginWatched pref lets Space skip it.
 */
using UnityEngine;
using System.Collections;

public class PreMenuManager : MonoBehaviour 
{
	private int ItemNumber;
	public GUIText MenuText;
	int watched;
	public GUITexture NordaNixLogo;
	public GUITexture Taco;
	public GUIText Skip;

	void Awake()
	{
 		StartCoroutine(BeginTheBegin(8));
		// Read only once in Awake, so the flag stored near the end of a first viewing enables
		// skipping only the next time this scene loads.
		watched = PlayerPrefs.GetInt("BeginWatched");	
	}	
	
	void Update()
	{
		if(watched == 1)
		{
			Skip.text = "(Space) to skip";
		}
		else
		if(watched == 0)
		{
			Skip.text = string.Empty;		
		}
		if (Input.GetKeyDown(KeyCode.Space) && watched == 1)
		{
			Application.LoadLevel("MainMenu");
		}		
	}

	
	IEnumerator BeginTheBegin (int time)
    {
		Taco.GetComponent<GUItextureFade>().Go();
		MenuText.text = "A  game by Alex Rowan and Sam Ellery";
		yield return new WaitForSeconds (4);
		Taco.GetComponent<GUItextureFade>().Switch();
		yield return new WaitForSeconds (4);
		NordaNixLogo.GetComponent<GUItextureFade>().Go();
		MenuText.text = "Intro Music by Grey Lantern";
		yield return new WaitForSeconds (4);
		NordaNixLogo.GetComponent<GUItextureFade>().Switch();
		yield return new WaitForSeconds (4);
		MenuText.text = "Special Thanks to Chris Halden";
		yield return new WaitForSeconds (1);
		PlayerPrefs.SetInt("BeginWatched",1);
		yield return new WaitForSeconds (1);
		Application.LoadLevel("MainMenu");
	}
}
