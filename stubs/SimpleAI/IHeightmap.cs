// Stand-in for the SimpleAI navigation library's heightmap interface: a surface that gives its
// height at a point.
using UnityEngine;

namespace SimpleAI.Navigation
{
	public interface IHeightmap
	{
		float SampleHeight(Vector3 position);
	}
}
