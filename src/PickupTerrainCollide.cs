/*
 * Makes its object fall at speed units per second until its trigger touches Terrain, spins it
 * unless it is a coin, and destroys it once die is set. The pickup scripts set die on their parent
 * instead of destroying themselves.
 */
using UnityEngine;

public class PickupTerrainCollide : MonoBehaviour {
	public int speed;
	private bool stop;
	public bool die;
	private float rotatespeed;
	public bool coin;
	// Use this for initialization
	void Start () {
		// 100 degrees per second, scaled by frame time in Update.
		rotatespeed = 100;
	}
	
	// Update is called once per frame
	void Update () {
		if(!coin){
		transform.Rotate (Vector3.up,rotatespeed * Time.deltaTime);
		}
		if(stop == false){
			gameObject.transform.position -= new Vector3(0f, speed * Time.deltaTime, 0f);
		}
		// The object is destroyed on the first Update after die is set.
		if (die) {
			Destroy(this.gameObject);			
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.collider.tag == "Terrain"){
			stop = true;
		}
		
	}
}
