// Stand-in for the Unity engine's scene objects and components (UnityEngine): a plain model that
// lets the game's scripts run under the Host loop. It does no physics, rendering or audio.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		// Scripts test references as bools, as in `if (Ailook.target)`.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !ReferenceEquals(a, b);
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		// Copies the object with its tag, children and components, placed at position and rotation.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		{
			// MemberwiseClone keeps the original's field values, so references into the original's
			// hierarchy still point there, where Unity redirects them into the copy; the copy's
			// behaviours also wake in the next Host.Frame, not inside Instantiate as in Unity.
			GameObject copy = Copy(original, null);
			copy.name += "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent)
		{
			var copy = new GameObject(original.name) { tag = original.tag };
			copy.SetActive(original.activeSelf);
			copy.transform.SetParent(parent);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components.Where(c => !(c is Transform)))
				copy.Add((Component)c.MemberwiseClone());
			foreach (Transform child in original.transform.children)
				Copy(child.gameObject, copy.transform);
			return copy;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Host.scene.Add(this);
		}

		public GameObject gameObject => this;
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes: no OnEnable or OnDisable is called, unlike Unity.
		/// </summary>
		public void SetActive(bool value) => active = value;

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() => Add(new T());

		internal T Add<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		/// <summary>
		/// The name must match exactly; Unity's Find also takes a path with slashes.
		/// </summary>
		public static GameObject Find(string name) => Host.scene.Find(g => g.activeInHierarchy && g.name == name);
		public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
		/// <summary>
		/// Any tag string works here; Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

		// Calls the method of that name on each behaviour of this object, the way the physics
		// engine delivers OnCollisionEnter, OnTriggerEnter and OnTriggerExit.
		public void SendMessage(string methodName, object value)
		{
			// Host.Call looks the method up by the argument's type, so a receiver declared without
			// that parameter is not called, though Unity calls it; a missing receiver is skipped
			// silently, where Unity logs an error by default.
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				Host.Call(behaviour, methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// This object's and its active children's components.
		public T[] GetComponentsInChildren<T>() => transform.Tree()
			.Where(t => t.gameObject.activeInHierarchy).SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		// Calls methodName after time seconds of scaled time, even if this object is deactivated meanwhile.
		public void Invoke(string methodName, float time) => Host.invokes.Add(new Host.Pending(this, methodName, Time.time + time));
		public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(p => p.Owner == this && p.Method == methodName);
		public void StartCoroutine(IEnumerator routine) => Host.Start(new Host.Routine { Owner = this, Steps = routine });
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent { get => parentTransform; set => SetParent(value); }

		public Vector3 position
		{
			// A parent's scale is ignored here; in Unity it also scales the child's local offset.
			get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);
		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 up => rotation * Vector3.up;

		// Keeps the world position and rotation, as Unity's SetParent does by default.
		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			parent?.children.Remove(this);
			parentTransform = newParent;
			newParent?.children.Add(this);
			position = worldPosition;
			rotation = worldRotation;
		}

		public Transform GetChild(int index) => children[index];
		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
		internal IEnumerable<Transform> Tree() => children.SelectMany(c => c.Tree()).Prepend(this);

		public void LookAt(Vector3 worldPosition)
		{
			if (worldPosition != position)
				rotation = Quaternion.LookRotation(worldPosition - position);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.Self ? rotation * turn : turn * rotation;
		}
	}

	public enum Space { World, Self }

	public static class Time
	{
		public static float deltaTime;
		public static float fixedDeltaTime = 0.02f;
		public static float timeScale = 1f;
		public static float time;
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		// Includes min, excludes max.
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);
	}

	// Kept for the whole run, as Unity keeps them between scenes.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => ints[key] = value;
		public static void DeleteAll() => ints.Clear();
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
		public void SetFloat(string name, float value) => floats[name] = value;
		public float GetFloat(string name) => floats.TryGetValue(name, out float value) ? value : 0f;

		// Moves the parameter toward value, reaching it after dampTime.
		public void SetFloat(string name, float value, float dampTime, float deltaTime)
		{
			float current = GetFloat(name);
			SetFloat(name, dampTime <= 0f ? value : current + (value - current) * System.Math.Min(1f, deltaTime / dampTime));
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;

		// A force over one fixed step on a body of mass 1.
		public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime;
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public readonly GameObject gameObject;
		public Collision(GameObject other) => gameObject = other;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool isPlaying;
		public void PlayOneShot(AudioClip oneShot, float volumeScale) => isPlaying = oneShot != null;
	}

	public class WaitForSeconds
	{
		public readonly float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}
}
