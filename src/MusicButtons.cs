/*
 * On click, sends OnPressed or OffPressed, chosen by On, to the object named "MusicToggler".
 */
using UnityEngine;

public class MusicButtons : MonoBehaviour 
{

	public bool On;
	
	void OnMouseDown()
	{
		if(On == true)
		{
			GameObject.Find("MusicToggler").SendMessage("OnPressed");
		}
		else 
		if(On == false)
		{
			GameObject.Find("MusicToggler").SendMessage("OffPressed");			
		}
	}
}
