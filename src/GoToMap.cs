/*
 * Clicking this object loads the scene named Map.
 */
using UnityEngine;

public class GoToMap : MonoBehaviour
{
    private void OnMouseDown()
    {
        Application.LoadLevel("Map");
    }
}
