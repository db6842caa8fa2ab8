// Stands in for the Unity engine: objects, components and their messages, with no renderer, physics or sound device.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;

		internal Object Copy() { return (Object)MemberwiseClone(); }

		/// <summary>
		/// Destroy and Instantiate accept only GameObjects here and throw InvalidCastException for
		/// a component, unlike Unity, which accepts any Object.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) { Engine.Destroy((GameObject)obj, t); }

		public static Object Instantiate(Object original) {
			GameObject clone = ((GameObject)original).Clone(null);
			clone.name += "(Clone)";
			Engine.Spawn(clone);
			return clone;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; }

		public GameObject(string name) {
			this.name = name;
			activeSelf = true;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Sends no OnEnable or OnDisable, as Unity would.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }

		internal void Collect<T>(List<T> found) {
			if (!activeSelf) return;
			found.AddRange(components.OfType<T>());
			foreach (Transform child in transform.children) child.gameObject.Collect(found);
		}

		internal GameObject Clone(Transform parent) {
			GameObject clone = (GameObject)Copy();
			clone.components = components.Select(c => (Component)c.Copy()).ToList();
			foreach (Component c in clone.components) c.gameObject = clone;
			clone.transform.children = new List<Transform>();
			clone.transform.m_Parent = null;
			clone.transform.parent = parent;
			foreach (Transform child in transform.children) child.gameObject.Clone(clone.transform);
			return clone;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Light light { get { return GetComponent<Light>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		// Unity's order: this object first, then its active children depth first.
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> found = new List<T>();
			gameObject.Collect(found);
			return found.ToArray();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform>();
		internal Transform m_Parent;
		Vector3 p;

		// Children move with their parent.
		public Vector3 position {
			get { return p; }
			set { Vector3 d = value - p; p = value; foreach (Transform c in children) c.position += d; }
		}

		public Transform parent {
			get { return m_Parent; }
			set { if (m_Parent != null) m_Parent.children.Remove(this); m_Parent = value; if (m_Parent != null) m_Parent.children.Add(this); }
		}

		// The rotation is kept as Euler angles in degrees.
		public Vector3 eulerAngles { get; private set; }

		public void LookAt(Transform target) {
			Vector3 d = target.position - p;
			float flat = (float)System.Math.Sqrt(d.x * d.x + d.z * d.z);
			eulerAngles = new Vector3(-(float)System.Math.Atan2(d.y, flat), (float)System.Math.Atan2(d.x, d.z), 0) * Mathf.Rad2Deg;
		}

		// Unity 4's overload: about an axis through this position, the angle in radians.
		public void RotateAround(Vector3 axis, float angle) { eulerAngles += axis * (angle * Mathf.Rad2Deg); }
	}

	public class AudioClip : Object { }
	public class AnimationClip : Object { }
	public class Font : Object { }
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class Material : Object {
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component {
		/// <summary>
		/// A clone shares its original's Material here, because cloning copies the reference;
		/// Unity's material property gives each renderer its own copy.
		/// </summary>
		public Material material = new Material();
	}

	public class Light : Component {
		public float intensity;
	}

	public class Animation : Component {
		public string current;

		public void CrossFade(string animation) { current = animation; }
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;

		/// <summary>
		/// A null clip throws here, while Unity's Play with no clip plays nothing.
		/// </summary>
		public void Play() { System.Console.WriteLine("sound " + clip.name + " " + volume * AudioListener.volume); }
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
	}
}
