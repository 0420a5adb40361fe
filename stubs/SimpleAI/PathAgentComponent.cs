// Plain stand-in for the SimpleAI navigation library's path agent: no path planning, it only
// keeps whether its path request was aborted.
using UnityEngine;

public class PathAgentComponent : MonoBehaviour
{
	public bool requestAborted;

	public void AbortRequest()
	{
		requestAborted = true;
	}
}
