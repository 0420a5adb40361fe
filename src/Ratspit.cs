/*
 * Projectile that moves forward at speed units per second and removes itself after 7 seconds.
 * Hitting the Player sends takeDamage with Damage, while hitting a Fireball destroys it without
 * damage; both spawn Explode.
 */
using UnityEngine;

public class Ratspit : MonoBehaviour 
{
	public GameObject Explode;
	public int Damage;
	
	public float speed = 12.0f;
	// Use this for initialization
	void Start () 
	{
		Destroy(gameObject,7);
	}
	
	// Update is called once per frame
	void Update () 
	{		
		gameObject.transform.Translate(Vector3.forward * speed * Time.deltaTime);
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.collider.tag == "Player")
		{
			other.collider.gameObject.SendMessage("takeDamage",Damage);
			Instantiate(Explode, transform.position, transform.rotation);
			Destroy(gameObject);
		}
		
		if(other.collider.tag == "Fireball")
		
		{
			Instantiate(Explode, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}
