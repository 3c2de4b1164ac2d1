// Stand-in for the Unity engine, not the engine itself: objects, components, the scene's tree and
// messages. It keeps state and delivers calls; it renders, plays and simulates nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool Dead { get { return destroyed; } }
		internal Object Clone() { return (Object)MemberwiseClone(); }

		// A destroyed object, or a component of a destroyed GameObject, equals null.
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.Dead, bNull = (object)b == null || b.Dead;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o)
		{
			if (o != null) Engine.doomed.Add(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			(o as GameObject ?? ((Component)o).gameObject).kept = true;
		}

		// Copies the GameObject with its children and components; fields that pointed inside the
		// original point at the copy. The copies wake at once.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			// Only a GameObject can be copied here, and a component throws InvalidCastException;
			// Unity's Instantiate also accepts a component and copies its whole object.
			GameObject copy = ((GameObject)original).Copy(map, null);
			foreach (Object o in map.Values)
				for (Type t = o.GetType(); o is Component && t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(o) is Object inner && map.TryGetValue(inner, out Object mine)) f.SetValue(o, mine);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			foreach (Object o in map.Values)
				if (o is MonoBehaviour b) Engine.Wake(b);
			return copy;
		}
	}

	public enum SendMessageOptions { DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public bool active = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		GameObject() { Engine.scene.Add(this); }

		public GameObject(string name) : this()
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		internal bool activeInHierarchy { get { return active && (transform.up == null || transform.up.gameObject.activeInHierarchy); } }

		public Renderer renderer { get { return Get<Renderer>(); } }
		public Animation animation { get { return Get<Animation>(); } }
		public AudioSource audio { get { return Get<AudioSource>(); } }
		public Rigidbody rigidbody { get { return Get<Rigidbody>(); } }
		public Collider collider { get { return Get<Collider>(); } }

		T Get<T>() where T : Component, new()
		{
			// A missing component is added and then returned. Unity's shortcut properties give
			// null instead.
			return (T)GetComponent(typeof(T)) ?? AddComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }

		public void SendMessage(string method, object value, SendMessageOptions options)
		{
			if (Dead) return;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour b) Engine.Call(b, method, value);
		}

		public void BroadcastMessage(string method, SendMessageOptions options)
		{
			SendMessage(method, options);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(method, options);
		}

		public static GameObject Find(string name)
		{
			return Engine.scene.Find(go => go.activeInHierarchy && go.name == name);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.scene.Find(go => go.activeInHierarchy && go.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no object carries gives an empty array here, while Unity throws for a tag
			// that is not defined in the project.
			return Engine.scene.FindAll(go => go.activeInHierarchy && go.tag == tag).ToArray();
		}

		internal GameObject Copy(Dictionary<Object, Object> map, Transform parent)
		{
			// The copy keeps the original's name as it is, while Unity's Instantiate appends
			// "(Clone)" to it.
			var go = new GameObject { name = name, tag = tag, active = active };
			map[this] = go;
			foreach (Component c in components)
			{
				var k = (Component)c.Clone();
				k.gameObject = go;
				go.components.Add(k);
				map[c] = k;
				if (k is Transform t) { go.transform = t; t.children = new List<Transform>(); t.up = parent; }
				if (k is Renderer r) r.material = r.material.Copy();
				if (k is MonoBehaviour b) b.awake = b.started = false;
			}
			parent?.children.Add(go.transform);
			foreach (Transform child in transform.children) child.gameObject.Copy(map, go.transform);
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal override bool Dead { get { return destroyed || gameObject.destroyed; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		public bool active { get { return gameObject.active; } set { gameObject.active = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Animation animation { get { return gameObject.animation; } }
		public AudioSource audio { get { return gameObject.audio; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, options); }
		public void SendMessage(string method, object value, SendMessageOptions options) { gameObject.SendMessage(method, value, options); }
		public void BroadcastMessage(string method, SendMessageOptions options) { gameObject.BroadcastMessage(method, options); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Step(new Engine.Routine { owner = this, body = routine });
		}
	}

	// World position and rotation follow the parent; the parent's scale is not applied.
	public class Transform : Component
	{
		internal Transform up;
		internal List<Transform> children = new List<Transform>();
		Vector3 localPosition;
		Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Vector3 position
		{
			get { return up == null ? localPosition : up.position + up.rotation * localPosition; }
			set { localPosition = up == null ? value : Quaternion.Inverse(up.rotation) * (value - up.position); }
		}

		public Quaternion rotation
		{
			get { return up == null ? localRotation : up.rotation * localRotation; }
			set { localRotation = up == null ? value : Quaternion.Inverse(up.rotation) * value; }
		}

		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 p = position;
				Quaternion r = rotation;
				up?.children.Remove(this);
				up = value;
				value?.children.Add(this);
				position = p;
				rotation = r;
			}
		}

		public void Translate(Vector3 v) { position = position + rotation * v; }

		public Vector3 TransformPoint(float x, float y, float z)
		{
			return position + rotation * new Vector3(localScale.x * x, localScale.y * y, localScale.z * z);
		}
	}
}
