// A stand-in for the Unity engine, not Unity: game objects and the components that the game's
// scripts use, written from their calls. Nothing is drawn and no sound is heard.
using System.Collections.Generic;

namespace UnityEngine {

	public class GameObject {
		public string name;
		public readonly Transform transform;
		public bool activeSelf { get; private set; } = true;
		readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this };
		}

		public bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
			if (activeInHierarchy) component.Activate();
			return component;
		}

		public T GetComponent<T>() {
			foreach (Component c in components)
				if (c is T found) return found;
			return default(T);
		}

		/// <summary>This object's first, then its children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components)
				if (c is T t) found.Add(t);
			foreach (Transform child in transform.children)
				found.AddRange(child.gameObject.GetComponentsInChildren<T>());
			return found.ToArray();
		}

		public void SetActive(bool value) {
			bool wasActive = activeInHierarchy;
			activeSelf = value;
			// Only this object's own components are activated here, unlike Unity, where activating
			// an object also wakes components on children that become active in the hierarchy.
			if (!wasActive && activeInHierarchy)
				foreach (Component c in components.ToArray()) c.Activate();
		}
	}

	public class Component {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		/// <summary>Called when the component is added to an active object, or its object becomes active.</summary>
		internal virtual void Activate() {
		}
	}

	public class Behaviour : Component {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 eulerAngles;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public void Rotate(float x, float y, float z) {
			eulerAngles = new Vector3(Angle(eulerAngles.x + x), Angle(eulerAngles.y + y), Angle(eulerAngles.z + z));
		}

		static float Angle(float degrees) {
			return (degrees % 360 + 360) % 360;
		}

		public void Translate(float x, float y, float z) {
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	/// <summary>Components are unclamped, as in Unity.</summary>
	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Renderer : Component {
		public string sortingLayerName = "Default";
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer {
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			bools[name] = value;
		}

		public bool GetBool(string name) {
			return bools.TryGetValue(name, out bool value) && value;
		}
	}

	/// <summary>Plays no sound: starting prints the object's name and the engine time.</summary>
	public class AudioSource : Behaviour {
		public bool playOnAwake;
		public bool isPlaying { get; private set; }

		internal override void Activate() {
			if (playOnAwake) Play();
		}

		public void PlayDelayed(float delay) {
			Engine.After(delay, Play);
		}

		void Play() {
			// isPlaying stays true from here on in this stub, whereas in Unity it turns false when
			// the clip ends or Stop is called.
			isPlaying = true;
			Debug.Log(Time.time.ToString("0.00") + "s: " + gameObject.name + " starts playing");
		}
	}
}
