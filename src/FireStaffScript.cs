/*
 * Spawns the FireBall prefab at LP's position and rotation whenever Fuego is called.
 */
using UnityEngine;

public class FireStaffScript : MonoBehaviour {
    public GameObject FireBall;
    public Transform LP;

    public void Fuego(){
        Instantiate(FireBall, LP.position, LP.rotation);
    }
}
