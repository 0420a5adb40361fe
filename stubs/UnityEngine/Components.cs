// Stand-in for the Unity engine's built-in components and assets (Unity 4 API). Plain: nothing
// is drawn, heard or simulated; each keeps the state the scripts set, AudioSource records what it
// played, Rigidbody adds up the forces it was given, and CharacterController moves its object and
// stops on the ground plane y = 0.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class Texture2D : Object { }

	public class Material : Object { }

	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Every clip this source played, in order (not in Unity).</summary>
		public readonly List<AudioClip> played = new List<AudioClip>();
		/// <summary>Every clip played with PlayClipAtPoint, in order (not in Unity).</summary>
		public static readonly List<AudioClip> playedAtPoint = new List<AudioClip>();
		public AudioClip clip;
		public float volume = 1f;

		public void Play() { played.Add(clip); }
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { playedAtPoint.Add(clip); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { playedAtPoint.Add(clip); }
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { bools[name] = value; }
		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
	}

	public class Rigidbody : Component
	{
		public bool useGravity = true;
		/// <summary>The sum of the forces given, in world space (not in Unity).</summary>
		public Vector3 addedForce;

		public void AddForce(Vector3 force) { addedForce += force; }
		public void AddRelativeForce(Vector3 force) { addedForce += transform.rotation * force; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 p = transform.position + motion;
			isGrounded = p.y <= 0f;
			if (isGrounded) p.y = 0f;
			transform.position = p;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class TrailRenderer : Renderer { }

	public class ParticleEmitter : Component
	{
		public bool emit = true;
	}

	public class Terrain : Behaviour
	{
		/// <summary>Heights on a grid of cellSize squares from the terrain's position (not in Unity).</summary>
		public float[,] heights = new float[1, 1];
		public float cellSize = 1f;

		public float SampleHeight(Vector3 worldPosition)
		{
			int i = System.Math.Clamp((int)((worldPosition.x - transform.position.x) / cellSize), 0, heights.GetLength(0) - 1);
			int j = System.Math.Clamp((int)((worldPosition.z - transform.position.z) / cellSize), 0, heights.GetLength(1) - 1);
			return heights[i, j];
		}
	}
}
