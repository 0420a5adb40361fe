/*
 * Gives the rigidbody one upward push on start. The force is rolled between forcemin and
 * forcemax+1, then may be doubled or tripled by a second roll.
 */
using System;
using UnityEngine;

public class GiveForceUp : MonoBehaviour
{
    private void Start()
    {
        // The float overload of Random.Range includes both ends.
        this.force = UnityEngine.Random.Range(this.forcemin, this.forcemax + 1f);
        // num runs from 0 to 100. Values 0-49 (50 of 101) give a plain push, 50-79 (30) a doubled
        // one and 80-100 (21) a tripled one.
        int num = UnityEngine.Random.Range(0, 101);
        if (num <= 49)
        {
            base.gameObject.rigidbody.AddForce(Vector3.up * this.force);
        }
        else if (num >= 50 && num <= 79)
        {
            base.gameObject.rigidbody.AddForce(Vector3.up * this.force * this.doubleforce);
        }
        else if (num >= 80)
        {
            base.gameObject.rigidbody.AddForce(Vector3.up * this.force * this.tripleforce);
        }
    }

    public float force;

    public float forcemax;

    public float forcemin;

    private float doubleforce = 2f;

    private float tripleforce = 3f;
}
