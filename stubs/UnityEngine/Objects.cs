// Stands in for the Unity engine: its scene objects, components and the script messages that it
// sends them (Awake, Start, Update, FixedUpdate and the like, private methods found by reflection).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		// Set only on what Resources.Load gives: the placeholder's way to build an instance.
		internal Func<GameObject> build;

		public static Object Instantiate(Object original) => original.build();

		public static implicit operator bool(Object o) => (object)o != null;
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		private bool active = true;
		public int layer;
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) {
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy) {
				foreach (MonoBehaviour behaviour in transform.GetComponentsInChildren<MonoBehaviour>()) {
					if (behaviour.gameObject.activeInHierarchy) {
						behaviour.awake();
					}
				}
			}
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy) {
				behaviour.awake();
			}
			return component;
		}

		public void SendMessage(string methodName, object value) {
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList()) {
				behaviour.call(methodName, value);
			}
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		public T[] GetComponentsInChildren<T>() {
			IEnumerable<T> found = gameObject.components.OfType<T>();
			foreach (Transform child in transform.children) {
				found = found.Concat(child.GetComponentsInChildren<T>());
			}
			return found.ToArray();
		}
	}

	// World values follow the parent's position and rotation; the parent's scale is left out.
	public class Transform : Component {
		private Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// A new parent keeps the world position and rotation, as in Unity.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		// Runs on scaled time, so a timeScale of 0 holds it back.
		public void Invoke(string methodName, float time) {
			Engine.invokes.Add((this, methodName, Time.time + time));
		}

		internal void awake() {
			if (!awoken) {
				awoken = true;
				call("Awake");
			}
		}

		internal void call(string methodName, object value = null) {
			MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			object[] arguments = method?.GetParameters().Length == 1 ? new[] { value } : null;
			// Exceptions thrown in a script reach the caller unwrapped, which stops the frame;
			// Unity instead logs them and goes on with the other scripts.
			method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class Collider : Component {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool isPlaying;

		/// <summary>
		/// Unlike Unity, which leaves the source's clip as it is, this stub replaces clip with the
		/// one-shot clip. isPlaying also stays true until Pause instead of ending when the sound
		/// does.
		/// </summary>
		public void PlayOneShot(AudioClip clip) {
			this.clip = clip;
			isPlaying = true;
		}

		public void Pause() {
			isPlaying = false;
		}
	}
}
