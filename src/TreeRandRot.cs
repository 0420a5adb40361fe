/*
 * On start, gives the object a random yaw from 0 to 360 degrees, replacing its whole rotation.
 */
using System;
using UnityEngine;

public class TreeRandRot : MonoBehaviour
{
    private void Start()
    {
        float angle = UnityEngine.Random.Range(0f, 360f);
        base.transform.rotation = Quaternion.AngleAxis(angle, Vector3.up);
    }
}
