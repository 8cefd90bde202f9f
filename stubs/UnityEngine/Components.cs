// Stand-in for the Unity engine: the built-in components the game's scripts use, contacts and coroutine waits.
using System.Collections;

namespace UnityEngine
{
	/// <summary>
	/// Components kept as plain data; Play answers true for any name, where Unity gives false for a
	/// clip it cannot play.
	/// </summary>
	public class AnimationClip : Object
	{
	}

	// Plays nothing: remembers the clip last asked for.
	public class Animation : Behaviour
	{
		public string playing;

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		internal Vector2 offset;

		/// <summary>
		/// Ignores the property name, unlike Unity, which offsets only that texture.
		/// </summary>
		public void SetTextureOffset(string propertyName, Vector2 value) { offset = value; }
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public enum RigidbodyConstraints
	{
		FreezePositionX = 2,
		FreezePositionZ = 8,
		FreezeRotationY = 32,
		FreezeRotationZ = 64,
		FreezeRotation = 112
	}

	// No simulation: the constraints are only kept.
	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
	}

	public class BoxCollider : Component
	{
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				GameObject camera = GameObject.FindWithTag("MainCamera");
				return camera == null ? null : camera.GetComponent<Camera>();
			}
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUIText : Behaviour
	{
		public string text;
	}

	// A contact as the other object sees it.
	public class Collision
	{
		readonly GameObject other;

		internal Collision(GameObject other) { this.other = other; }

		public GameObject gameObject { get { return other; } }
		public Transform transform { get { return other.transform; } }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
