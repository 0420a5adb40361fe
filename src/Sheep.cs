/*
 * Each frame, points SmoothLookAt at the CameraLook-tagged object when it is within DistanceToSee,
 * and at otherobj otherwise; a distance exactly equal to DistanceToSee counts as within.
 */
using UnityEngine;

public class Sheep : MonoBehaviour 
{
	private GameObject Player;
	public GameObject otherobj;
	public SmoothLookAt SmoothLookAt;
	public float PlayerDistance;
	public float DistanceToSee;
	// Use this for initialization
	void Start () 
	{
		Player = GameObject.FindGameObjectWithTag("CameraLook");
	}
	
	// Update is called once per frame
	void Update () 
	{
		PlayerDistance = Vector3.Distance(transform.position, Player.transform.position);
		
		if(PlayerDistance <= DistanceToSee)
		{
			SmoothLookAt.target = Player.transform;
		}
		else
		if(PlayerDistance > DistanceToSee)
		{
			SmoothLookAt.target = otherobj.transform;	
		}
	}
}
