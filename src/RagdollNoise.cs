/*
 * On spawn, plays a random deathFX clip through this object's AudioSource, plus a random deathFX2
 * clip at this position when useAnotherNoise is set.
 */
using UnityEngine;

public class RagdollNoise : MonoBehaviour {

	public AudioClip[] deathFX;
	public bool useAnotherNoise;
	public AudioClip[] deathFX2;
	// Use this for initialization
	void Start () 
	{
		if(useAnotherNoise)
		{
			int randomDeath2 = Random.Range(0,deathFX2.Length);
			AudioSource.PlayClipAtPoint(deathFX2[randomDeath2], transform.position);
		}
		int randomDeath = Random.Range(0,deathFX.Length);
		audio.PlayOneShot(deathFX[randomDeath]);
	}
}
