/*
 * Once Go has been called, fades this object's GUITexture alpha by increment, at most one step
 * every Rate seconds. raise chooses fading in toward 1 or out toward 0, and Switch flips it.
 * Nothing moves before Go, and nothing here turns fading off again.
 */
using UnityEngine;

public class GUItextureFade : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
        if (this.GoNow && Time.time > this.baseTime)
        {
            // The bound is checked before the step, so alpha can pass 0 or 1 by part of an
            // increment. For example, from 0.1 with increment 0.25 the new alpha is -0.15.
            if (!this.raise && base.guiTexture.color.a > 0f)
            {
                Color color = base.guiTexture.color;
                color.a -= this.increment;
                base.guiTexture.color = color;
                // baseTime moves forward only when a step is made.
                this.baseTime = Time.time + this.Rate;
            }
            if (this.raise && base.guiTexture.color.a < 1f)
            {
                Color color2 = base.guiTexture.color;
                color2.a += this.increment;
                base.guiTexture.color = color2;
                this.baseTime = Time.time + this.Rate;
            }
        }
    }

    public void Switch()
    {
        if (this.raise)
        {
            this.raise = false;
        }
        else if (!this.raise)
        {
            this.raise = true;
        }
    }

    public void Go()
    {
        this.GoNow = true;
    }

    private bool GoNow;

    public float increment;

    public float Rate;

    private float baseTime;

    public bool raise;
}
