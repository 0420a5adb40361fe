// Plain stand-in for the SimpleAI navigation library's steering agent: no steering, it only holds
// the speed that the enemy scripts set.
using UnityEngine;

public class SteeringAgentComponent : MonoBehaviour
{
	public float maxSpeed;
}
