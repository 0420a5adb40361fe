/*
 * While hovered, this menu button slides forward and publishes buttonName to the MenuMouseScript
 * on "Main Camera". Once the mouse leaves, it clears the name and slides back.
 */
using UnityEngine;

public class ButtonScript : MonoBehaviour {
	public string buttonName;
	public bool On;
	public float speed;
	
	public float transformBack;
	public float transformForward;
	
	void OnMouseOver()
	{
		On = true;
		GameObject.Find("Main Camera").GetComponent<MenuMouseScript>().ButtonName = buttonName;
		// Forward movement stops once position.x reaches transformForward; Update uses
		// transformBack as the return limit.
		if(transform.position.x < transformForward)
		{
			transform.Translate (Vector3.forward * speed * Time.deltaTime);		
		}
	}
	
	void OnMouseExit()
	{
		GameObject.Find("Main Camera").GetComponent<MenuMouseScript>().ButtonName = null;
		On = false;
	}
	
	void Update()
	{
		if(!On)
		{
			if(transform.position.x > transformBack)
			{
				transform.Translate (Vector3.back * speed * Time.deltaTime);
			}
		}
	}
}
