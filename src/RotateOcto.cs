/*
 * Spins the object about its local up axis at rotateSpeed degrees per second. clockwise picks the
 * direction and Switch flips it.
 */
using UnityEngine;

public class RotateOcto : MonoBehaviour
{
    private void Update()
    {
        if (this.clockwise)
        {
            base.transform.Rotate(Vector3.up, this.rotateSpeed * Time.deltaTime);
        }
        else if (!this.clockwise)
        {
            // Rotating about Vector3.down by the same angle turns the object the other way around
            // up.
            base.transform.Rotate(Vector3.down, this.rotateSpeed * Time.deltaTime);
        }
    }

    public void Switch()
    {
        if (this.clockwise)
        {
            this.clockwise = false;
        }
        else if (!this.clockwise)
        {
            this.clockwise = true;
        }
    }

    public float rotateSpeed;

    public bool clockwise;
}
