/*
 * Pushes the rigidbody backward along its own axis by force on start, and again with twice that
 * force each time a collider tagged PlayerSword enters its trigger.
 */
using UnityEngine;

public class BossRatRagdollForce : MonoBehaviour
{
    private void Start()
    {
        base.rigidbody.AddRelativeForce(Vector3.back * this.force);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.collider.tag == "PlayerSword")
        {
            base.rigidbody.AddRelativeForce(Vector3.back * (this.force * 2f));
        }
    }

    public float force;
}
