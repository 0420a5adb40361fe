/*
 * Acts on the menu button named in ButtonName, which ButtonScript sets while hovered, when the
 * left mouse button is held. Each match sends "SwordSlash" to the GameManager-tagged object and
 * then loads a scene or quits.
 */
using UnityEngine;

public class MenuMouseScript : MonoBehaviour {
	
	GameObject GameManager;
	
	public string ButtonName;
	
	public bool clicked;
	
	void Start()
	{
		GameManager = GameObject.FindGameObjectWithTag("GameManager");
	}
	
	void LateUpdate()
	{
		// clicked latches after the first action so holding the button does not repeat it; a null
		// or unknown ButtonName leaves it false.
		if(Input.GetKey(KeyCode.Mouse0) && clicked != true)
		{
			if(ButtonName == "Play")
			{
				GameManager.SendMessage("SwordSlash");
				clicked = true;
				Application.LoadLevel("PlaySelect");
			}
			
			if(ButtonName == "Options")
			{
				GameManager.SendMessage("SwordSlash");
				clicked = true;
				Application.LoadLevel("Options");
			}
			
			if(ButtonName == "Quit")
			{
				GameManager.SendMessage("SwordSlash");
				clicked = true;
				Application.Quit();
			}
			
			if(ButtonName == "Tutorial")
			{
				GameManager.SendMessage("SwordSlash");
				clicked = true;
				Application.LoadLevel("Tutorial");
			}
			
			if(ButtonName == "Story")
			{
				GameManager.SendMessage("SwordSlash");
				clicked = true;
				Application.LoadLevel("Book");
			}
			
			if(ButtonName == "BackPlay")
			{
				GameManager.SendMessage("SwordSlash");
				clicked = true;
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
