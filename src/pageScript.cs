/*
 * Each frame sets the material on pageStart from pageOn, which Book writes. pageOn n shows
 * material page n+1, 8 shows endPage, and any other value leaves the material as it was.
 */
using UnityEngine;

public class pageScript : MonoBehaviour {
public GameObject pageStart;
public Material page1;
public Material page2;
public Material page3;
public Material page4;
public Material page5;
public Material page6;
public Material page7;
public Material page8;
public Material endPage;
public int pageOn = 0;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
      // Example: 0, the value before any page is shown, gives page1; when Book shows page 3 it
      // sets pageOn to 3, and the renderer gets page4.
      if (pageOn == 0)
      {
        	pageStart.renderer.material = page1;
      }
      if (pageOn == 1)
      {
        	pageStart.renderer.material = page2;
      }
      if (pageOn == 2)
      {
        	pageStart.renderer.material = page3;
      }
      if (pageOn == 3)
      {
        	pageStart.renderer.material = page4;
      }
      if (pageOn == 4)
      {
        	pageStart.renderer.material = page5;
      }
      if (pageOn == 5)
      {
        	pageStart.renderer.material = page6;
      }
      if (pageOn == 6)
      {
        	pageStart.renderer.material = page7;
      }
      if (pageOn == 7)
      {
        	pageStart.renderer.material = page8;
      }
      if (pageOn == 8)
      {
        	pageStart.renderer.material = endPage;
      }
	}
}
