/*
 * Advances the book one page per left click on this object's collider, only while Click is true.
 * It counts clicks in curr and writes the count to the Book on the object named bookModifier.
 * Saved progress sets how many pages a stage shows before the Map scene loads.
 */
using UnityEngine;

public class BookButton : MonoBehaviour {
public bool Click = false;
public int curr = 0;
public int Page;
	// Use this for initialization
	void Start () {
	Page = PlayerPrefs.GetInt("HighestLevelCompleted");
	}
	
	// Update is called once per frame
	void Update () {


	}
	void OnMouseOver()
	{
		if(Input.GetMouseButtonDown(0)&& Click == true)	
		{

            // With progress 1 or below, clicks 1 to 3 show pages 1 to 3 and the 4th loads Map.
            // Progress 2 allows 4 pages, 3 to 6 allows 5, and 7 or 8 allows 6. At 9 or more no
            // branch matches and clicks do nothing.
            if(Page <=1 && curr <= 3 && Page < 2)
            {
               	print("mouse click");
			// Cleared first, so a later press counts only after Book sets Click true again.
			Click = false;
			curr ++;
			GameObject.Find("bookModifier").GetComponent<Book>().currPage = curr;
            if (curr==4)
            {
                print("Final Intro Flip");
                Application.LoadLevel("Map");
            }
            }
            else if (Page >=2 && curr <=4 && Page < 3)
            {
               	print("mouse click");
			Click = false;
			curr ++;
			GameObject.Find("bookModifier").GetComponent<Book>().currPage = curr;
            if (curr==5)
            {
                print("PreRat Flip");
                Application.LoadLevel("Map");
            }
            }
            else if (Page >= 3 && curr <= 5 && Page < 7)
            {
               
                print("mouse click");
                Click = false;
                curr++;
                GameObject.Find("bookModifier").GetComponent<Book>().currPage = curr;
                if (curr == 6)
                {
                    print("Rat Boss Flip");
                    Application.LoadLevel("Map");
                }
            }
            else if (Page >= 7 && curr <= 6 && Page < 9)
            {

                print("mouse click");
                Click = false;
                curr++;
                GameObject.Find("bookModifier").GetComponent<Book>().currPage = curr;
                if (curr == 7)
                {
                    print("Octo Boss Flip");
                    Application.LoadLevel("Map");
                }

            
        }
      
		}

	}
}
