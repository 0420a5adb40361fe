using UnityEngine;

/// <summary>
/// Light that snaps to the MageLight-tagged transform each frame until it expires.
/// </summary>
public class MageLight : MonoBehaviour {

	private Transform trackPos;
	private int duration = 10;
	
	// Use this for initialization
	void Start () {
		int ShieldEquiped = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerEquipment>().ShieldID;
		// With ShieldID 24, the lifetime rises from 10 seconds to 13.
		if(ShieldEquiped == 24) {
			duration = 13;
		}
		Destroy(gameObject, duration);
		trackPos = GameObject.FindGameObjectWithTag("MageLight").transform;
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.position = trackPos.position;
	}
}
