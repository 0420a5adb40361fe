/*
 * On start, spawns one copy of the splat prefab at the position stored in the prefab itself.
 */
using System;
using UnityEngine;

public class BloodSplat : MonoBehaviour
{
    private void Start()
    {
        UnityEngine.Object.Instantiate(this.splat);
    }

    public GameObject splat;
}
