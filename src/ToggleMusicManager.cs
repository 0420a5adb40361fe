/*
 * Keeps the music setting in the MusicOn pref, 0 for on and 1 for off, and shows the matching
 * texture pair on the On and Off buttons. OnPressed and OffPressed always end in their named state
 * and save it.
 */
using UnityEngine;

public class ToggleMusicManager : MonoBehaviour 
{
	public int MusicOn;//0 = true 1 = false;
	public bool musicOn;
	
	public GUITexture On, Off;
	public Texture2D OnN, OffN, OnE, OffE;

	void Start()
	{
		// An unset key reads as 0, meaning on; values other than 0 or 1 leave musicOn false and
		// the textures untouched.
		MusicOn = PlayerPrefs.GetInt("MusicOn");
	
		if(MusicOn == 0)
		{
			musicOn = true;
			On.texture = OnE;
			Off.texture = OffN;
		}
		else
		if(MusicOn == 1)
		{
			musicOn = false;
			On.texture = OnN;
			Off.texture = OffE;
		}
	}
	
	void Save()
	{
		if(musicOn == true)
		{
			PlayerPrefs.SetInt("MusicOn",0);
		}
		else 
		if(musicOn == false)
		{
			PlayerPrefs.SetInt("MusicOn",1);
		}
	}
	
	public void OnPressed()
	{
		if(musicOn == true)
		{
			musicOn = true;
			On.texture = OnE;
			Off.texture = OffN;
		}
		else 
		if(musicOn == false)
		{
			musicOn = true;
			On.texture = OnE;
			Off.texture = OffN;
		}
		Save();
	}
	
	public void OffPressed()
	{
		if(musicOn == true)
		{
			musicOn = false;
			On.texture = OnN;
			Off.texture = OffE;
		}
		else 
		if(musicOn == false)
		{
			musicOn = false;
			On.texture = OnN;
			Off.texture = OffE;
		}
		Save();	
	}
}
