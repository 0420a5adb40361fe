/*
 * Destroys its own game object three seconds after it starts.
 */
using System;
using UnityEngine;

public class Cleanup3sec : MonoBehaviour
{
    private void Start()
    {
        UnityEngine.Object.Destroy(base.gameObject, 3f);
    }
}
