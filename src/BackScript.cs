/*
 * Swaps between two textures on hover and loads the scene named Level when clicked.
 */
using UnityEngine;

public class BackScript : MonoBehaviour {
	
	public string Level;
	
	public Texture2D NormalTexure;
	public Texture2D OverTexture;
	
	void OnMouseOver()
	{
		guiTexture.texture = OverTexture;
	}
	
	void OnMouseExit()
	{
		guiTexture.texture = NormalTexure;
	}
	
	void OnMouseDown()
	{
		Application.LoadLevel(Level);
	}
}
