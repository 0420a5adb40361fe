/*
 * Answers IHeightmap height queries by passing each world position to the assigned Unity Terrain's
 * SampleHeight.
 */
using UnityEngine;
using SimpleAI.Navigation;

public class HeightmapComponent_UnityTerrain : MonoBehaviour, IHeightmap
{
	public Terrain m_terrain = null;
	
	void Start () 
	{
	
	}
	
	void Update () 
	{
	}
	
	public float SampleHeight(Vector3 position)
	{
		return m_terrain.SampleHeight(position);
	}
}
