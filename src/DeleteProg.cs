/*
 * Drives a three-button confirmation for deleting progress. Each instance acts as one button,
 * chosen by its flag. The first button shows the confirm and cancel choices and hides itself.
 * Confirm sends DeleteGame to the object tagged GameManager and reloads the current level. Cancel
 * hides the choices and shows the first button again.
 */
using UnityEngine;

public class DeleteProg : MonoBehaviour
{
    private void Awake()
    {
        this.GameManager = GameObject.FindGameObjectWithTag("GameManager");
    }

    private void OnMouseDown()
    {
        if (this.DeleteProgButton)
        {
            this.AreYouSure.SetActive(true);
            this.DoIt.SetActive(true);
            // The cancel button is shown by enabling its GUITexture, while the other two objects
            // are activated.
            this.Kidding.guiTexture.enabled = true;
            base.gameObject.guiTexture.enabled = false;
        }
        if (this.DoItButton)
        {
            this.GameManager.SendMessage("DeleteGame");
            // Reloading the level the game is already in rebuilds the scene after the delete.
            Application.LoadLevel(Application.loadedLevel);
        }
        if (this.KiddingButton)
        {
            this.AreYouSure.SetActive(false);
            this.DoIt.SetActive(false);
            this.DeleteProgGUI.guiTexture.enabled = true;
            base.gameObject.guiTexture.enabled = false;
        }
    }

    public GameObject DeleteProgGUI;

    public GameObject AreYouSure;

    public GameObject DoIt;

    public GameObject Kidding;

    public bool DeleteProgButton;

    public bool DoItButton;

    public bool KiddingButton;

    public GameObject GameManager;
}
