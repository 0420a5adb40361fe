/*
 * Shows the pages of a book one at a time by currPage, which BookButton raises on each click, and
 * tells pageScript which page is on through its pageOn field. Progress saved in PlayerPrefs
 * decides the pacing. Below 3, Update restarts the PageActive coroutine after each click, and that
 * coroutine enables the button again only after a 2 second wait. From 2 up, Update itself shows
 * the current page and enables the button again every frame. page1 to page8 are only ever switched
 * on, so earlier pages stay active. The steps that show a page look up scene objects named Page
 * and Button by name.
 */
using UnityEngine;
using System.Collections;

public class Book : MonoBehaviour {

/// <summary>
/// Swapped at the end of the book: PageActive hides pageStart and shows pageEnd when currPage
/// reaches 8.
/// </summary>
public GameObject pageStart;
public GameObject pageEnd;
/// <summary>
/// page1 to page8 match currPage 1 to 8; each is switched on when reached and nothing here switches
/// it off.
/// </summary>
public GameObject page1;
public GameObject page2;
public GameObject page3;
public GameObject page4;
public GameObject page5;
public GameObject page6;
public GameObject page7;
public GameObject page8;
/// <summary>
/// Set true once the current page is shown; below progress 3, Update restarts PageActive only while
/// this is true, and clears it first so one click starts one coroutine.
/// </summary>
public bool canClick = false;
/// <summary>
/// Current page, 0 before the first click; BookButton writes its click count here, and 0 matches no
/// branch in any method below.
/// </summary>
public int currPage = 0;
/// <summary>
/// Progress saved as HighestLevelCompleted; PlayerPrefs.GetInt gives 0 when the key was never
/// saved, which falls below every threshold used here.
/// </summary>
public int Page;
	// Use this for initialization
	void Start () {
	Page = PlayerPrefs.GetInt("HighestLevelCompleted");
    // With currPage still 0, this first run matches no branch and ends without enabling clicks.
    StartCoroutine(PageActive());
	}
	
	// Update is called once per frame
	void Update () {
    // The thresholds add up: progress 5 runs PreRat and RatBoss in the same frame, so pages 1 to 5
    // are set by both and 6 or 7 only by RatBoss; progress 7 or more runs all three and can reach
    // page 8. While currPage is in their range they show the page at once and set Click true every
    // frame.
    if (Page >=2)
    {
        PreRat();
    }
    if (Page >= 3)
    {
        RatBoss();
    }
    if (Page >= 7)
    {
        OctoBoss();
    }
    
    // Below progress 3 the coroutine is started once for each accepted click (the button clears
    // Click); canClick stays false until its 2 second wait is over.
    if (Page <3 && canClick == true && GameObject.Find("Button").GetComponent<BookButton>().Click == false)
    {
         canClick = false;
         StartCoroutine(PageActive());
    }
    
    
    
	}

    /// <summary>
    /// Shows pages 1 to 5 with no wait; pageOn gets the same number as currPage, and pageScript
    /// maps pageOn n to material page n+1.
    /// </summary>
    void PreRat()
    {
         if (currPage == 1)
            {
                page1.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 1;
               
                canClick = true;
                // Setting Click true again every frame lets BookButton take the next click at
                // once, without the 2 second delay PageActive adds.
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 2)
            {
                page2.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 2;
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 3)
            {
                page3.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 3;
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 4)
            {
                page4.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 4;
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 5)
            {
                page5.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 5;
               
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
    }
    /// <summary>
    /// Same steps as PreRat, also covering pages 6 and 7.
    /// </summary>
    void RatBoss()
    {
         if (currPage == 1)
            {
                page1.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 1;
               
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 2)
            {
                page2.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 2;
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 3)
            {
                page3.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 3;
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 4)
            {
                page4.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 4;
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 5)
            {
                page5.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 5;
               
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 6)
            {
                page6.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 6;
               
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
            if (currPage == 7)
            {
                page7.SetActive(true);
                GameObject.Find("Page").GetComponent<pageScript>().pageOn = 7;
               
                canClick = true;
                GameObject.Find("Button").GetComponent<BookButton>().Click = true;
            }
    }
    /// <summary>
    /// Same steps again for pages 1 to 8; unlike PageActive, page 8 here sets pageOn to 8 and
    /// leaves pageStart and pageEnd alone.
    /// </summary>
    void OctoBoss()
    {
        if (currPage == 1)
        {
            page1.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 1;

            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 2)
        {
            page2.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 2;
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 3)
        {
            page3.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 3;
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 4)
        {
            page4.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 4;
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 5)
        {
            page5.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 5;

            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 6)
        {
            page6.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 6;

            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 7)
        {
            page7.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 7;

            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 8)
        {
            page8.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 8;

            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
    }
	 /// <summary>
	 /// Shows the page for currPage and, after 2 seconds, lets the button take another click. The
	 /// checks are separate ifs, not else-ifs, so currPage is read again after each wait. If it
	 /// changed meanwhile, a later branch runs in the same call; for example, a change from 2 to 3
	 /// during the wait shows page 3 and waits another 2 seconds.
	 /// </summary>
	 IEnumerator PageActive()
	{
           if (currPage == 1)
        {
            page1.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 1;
            // Below progress 2 only this coroutine sets Click, and the button cleared it for this
            // click, so no new click is accepted until the page has been on for 2 seconds.
            yield return new WaitForSeconds(2f);
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 2)
        {
            page2.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 2;
            yield return new WaitForSeconds(2f);
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 3)
        {
            page3.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 3;
            yield return new WaitForSeconds(2f);
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 4)
        {
            page4.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 4;
            yield return new WaitForSeconds(2f);
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 5)
        {
            page5.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 5;
            yield return new WaitForSeconds(2f);
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        if (currPage == 6)
        {
            page6.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 6;
            yield return new WaitForSeconds(2f);
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
         if (currPage == 7)
        {
            page7.SetActive(true);
            GameObject.Find("Page").GetComponent<pageScript>().pageOn = 7;
            yield return new WaitForSeconds(2f);
            canClick = true;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
         // The last page swaps pageStart for pageEnd and leaves canClick false, so Update does not
         // restart PageActive from here; pageOn is not changed in this branch.
         if (currPage == 8)
        {
            page8.SetActive(true);
            pageStart.SetActive(false);
            pageEnd.SetActive(true);
            canClick = false;
            GameObject.Find("Button").GetComponent<BookButton>().Click = true;
        }
        
	}
}
