// Stand-in for the Unity engine, not the engine itself: the components the scripts use, keeping
// their state only (no rendering, sound or physics).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public Material material = new Material();
		public bool enabled = true;
	}

	public class Material
	{
		public Color color;
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		Dictionary<string, Vector2> scales = new Dictionary<string, Vector2>();

		public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
		public void SetTextureScale(string name, Vector2 scale) { scales[name] = scale; }
		public Vector2 GetTextureOffset(string name) { return offsets.GetValueOrDefault(name); }
		public Vector2 GetTextureScale(string name) { return scales.GetValueOrDefault(name); }

		internal Material Copy()
		{
			var m = (Material)MemberwiseClone();
			m.offsets = new Dictionary<string, Vector2>(offsets);
			m.scales = new Dictionary<string, Vector2>(scales);
			return m;
		}
	}

	public class Animation : Component
	{
		// The clip's length in seconds, set by the host as the editor would import it.
		public float length;
		double end = -1;

		public void Play() { end = Engine.now + length; }
		public bool isPlaying { get { return Engine.now < end; } }
	}

	public class AudioSource : Component
	{
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = true; }
	}

	public enum RigidbodyConstraints { None, FreezeAll }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public RigidbodyConstraints constraints;
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public class Camera : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text;
	}
}
