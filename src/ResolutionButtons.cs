/*
 * Acts either as the fullscreen checkbox or as a resolution button, chosen by fsbutton. As the
 * checkbox, it rereads the fullscreen preference every frame, shows the matching texture, and on
 * click sends ToggleFull with the opposite state to the object tagged GameManager. As a resolution
 * button, it sends ChangeRes with its number.
 */
using UnityEngine;

public class ResolutionButtons : MonoBehaviour
{
    private void Start()
    {
        this.GameManager = GameObject.FindGameObjectWithTag("GameManager");
        if (this.fsbutton)
        {
            // GetInt returns 0 for a missing key, so the box starts unchecked.
            this.number = PlayerPrefs.GetInt("fullscreen");
            if (this.number == 0)
            {
                base.gameObject.guiTexture.texture = this.uncheckedtexture;
            }
            if (this.number == 1)
            {
                base.gameObject.guiTexture.texture = this.checkedtexture;
            }
        }
    }

    private void Update()
    {
        if (this.fsbutton)
        {
            this.number = PlayerPrefs.GetInt("fullscreen");
        }
    }

    private void OnMouseDown()
    {
        if (this.fsbutton)
        {
            // The texture changes at once, but number changes only when Update rereads the
            // preference.
            if (this.number == 0)
            {
                this.GameManager.SendMessage("ToggleFull", true);
                base.gameObject.guiTexture.texture = this.checkedtexture;
            }
            // OnMouseDown never changes number, so at most one of these two branches runs per
            // click.
            if (this.number == 1)
            {
                this.GameManager.SendMessage("ToggleFull", false);
                base.gameObject.guiTexture.texture = this.uncheckedtexture;
            }
        }
        if (!this.fsbutton)
        {
            this.GameManager.SendMessage("ChangeRes", this.number);
        }
    }

    private GameObject GameManager;

    public int number;

    public bool fsbutton;

    public Texture2D checkedtexture;

    public Texture2D uncheckedtexture;
}
