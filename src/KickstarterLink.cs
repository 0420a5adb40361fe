/*
 * Clicking this object opens a fixed web address in a new browser window.
 */
using UnityEngine;

public class KickstarterLink : MonoBehaviour {

	void OnMouseDown()
    {
        Application.ExternalEval("window.open('https://crowdfunding.example/projects/game-campaign')");
    }
}
