/*
 * Moves the object along its local up or down axis at speed units per second, and flips direction
 * when its world height reaches top or falls to bottom, so it bobs between them.
 */
using UnityEngine;

public class BeachWater : MonoBehaviour
{
    private void Update()
    {
        if (this.goingup)
        {
            base.transform.Translate(Vector3.up * this.speed * Time.deltaTime);
        }
        if (!this.goingup)
        {
            base.transform.Translate(Vector3.down * this.speed * Time.deltaTime);
        }
        // This runs after the move, so the object can pass top or bottom by up to one frame's step
        // before it turns.
        if (base.gameObject.transform.position.y >= this.top)
        {
            this.goingup = false;
        }
        if (base.gameObject.transform.position.y <= this.bottom)
        {
            this.goingup = true;
        }
    }

    public float top;

    public float bottom;

    public bool goingup;

    public float speed;
}
