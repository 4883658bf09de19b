// Stand-in for Unity's object model (Object, GameObject, Component, MonoBehaviour, Transform):
// only the members that the game's scripts call. Host runs the scene.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		internal virtual bool Alive => !destroyed;

		// A destroyed object, and every component of a destroyed GameObject, is null and false.
		public static implicit operator bool(Object target) => !ReferenceEquals(target, null) && target.Alive;
		public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
		public static bool operator !=(Object a, Object b) => !(a == b);

		// Makes a GameObject of the same name at the place given; the copy has no components.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy(Object target) {
			// Marks the object dead at once, so it tests false immediately; Unity destroys it only
			// after the current frame's Update loop.
			target.destroyed = true;
		}

		public static void Destroy(Object target, float seconds) {
			Host.DestroyAt(target, Time.time + seconds);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Host.Scene.Add(this);
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component AddComponent(Type type) {
			foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(require.type) == null)
					AddComponent(require.type);
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public void SetActive(bool value) {
			// Only the flag changes; Unity also sends OnEnable or OnDisable to the object's
			// scripts.
			activeSelf = value;
		}

		public void SendMessage(string methodName, object value = null) {
			bool received = false;
			foreach (Component component in components.ToArray())
				received |= Host.Call(component, methodName, value);
			if (!received)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Animation animation => GetComponent<Animation>();
		public AudioSource audio => GetComponent<AudioSource>();

		internal override bool Alive => !destroyed && gameObject.Alive;

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool awake, started;

		public static void print(object message) {
			Debug.Log(message);
		}
	}

	public class Transform : Component {
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; } = Quaternion.identity;
		public Vector3 forward => rotation * Vector3.forward;

		public void LookAt(Vector3 worldPosition) {
			Vector3 direction = worldPosition - position;
			if (direction.magnitude > 0)
				rotation = Quaternion.LookRotation(direction);
		}
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public readonly Type type;

		public RequireComponent(Type type) {
			this.type = type;
		}
	}
}
