// Stand-in for the Unity player's own loop: runs one frame in Unity's order, takes the next
// frame's input, sends collisions, and keeps what the last frame drew for the host to read back.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Host {
		public static readonly List<GameObject> Scene = new List<GameObject>();
		public static readonly List<string> Drawn = new List<string>();
		public static Action<string> Logged;
		public static int LevelToLoad = -1;
		public static bool Quitting;

		static readonly List<(Object target, float time)> timed = new List<(Object, float)>();
		static readonly List<GameObject> collisions = new List<GameObject>();

		public static void NewScene(int level) {
			Scene.Clear();
			timed.Clear();
			collisions.Clear();
			Drawn.Clear();
			Application.loadedLevel = level;
		}

		// Awake and Start for new behaviours, collisions, Update, agents, OnGUI, timed destroys.
		public static void Frame() {
			LevelToLoad = -1;
			GameObject[] objects = Scene.ToArray();
			foreach (MonoBehaviour behaviour in Behaviours(objects).Where(b => !b.awake)) {
				behaviour.awake = true;
				Call(behaviour, "Awake");
			}
			foreach (MonoBehaviour behaviour in Behaviours(objects).Where(b => !b.started)) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (GameObject hit in collisions.Where(o => o))
				foreach (MonoBehaviour behaviour in Behaviours(new[] { hit }))
					Call(behaviour, "OnCollisionEnter", new Collision());
			collisions.Clear();
			foreach (MonoBehaviour behaviour in Behaviours(objects))
				Call(behaviour, "Update");
			foreach (NavMeshAgent agent in objects.Where(o => o).Select(o => o.GetComponent<NavMeshAgent>()).Where(a => a))
				agent.Step();
			Drawn.Clear();
			foreach (MonoBehaviour behaviour in Behaviours(objects))
				Call(behaviour, "OnGUI");
			timed.RemoveAll(due => {
				if (due.time > Time.time)
					return false;
				Object.Destroy(due.target);
				return true;
			});
			Scene.RemoveAll(o => !o);
			Time.time += Time.deltaTime;
			Input.touchList.RemoveAll(touch => touch.phase == TouchPhase.Ended);
			for (int i = 0; i < Input.touchList.Count; i++) {
				Touch held = Input.touchList[i];
				held.phase = TouchPhase.Stationary;
				Input.touchList[i] = held;
			}
			Input.pressed.Clear();
			Input.click = null;
		}

		// Live behaviours of the active objects, checked as they are reached.
		static IEnumerable<MonoBehaviour> Behaviours(GameObject[] objects) =>
			objects.Where(o => o && o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>().ToArray()).Where(b => b);

		// Calls a script's message, if it has one; like Unity, an exception is logged and play goes on.
		internal static bool Call(Component script, string message, object value = null) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			try {
				method.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
			} catch (TargetInvocationException e) {
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
			}
			return true;
		}

		internal static void Draw(string kind, Texture image, Rect position) {
			Drawn.Add(kind + " " + (image ? image.name : "none") + " " + position);
		}

		internal static void DestroyAt(Object target, float time) {
			timed.Add((target, time));
		}

		// Input for the next frame. A click is at a GUI point (origin top-left) and is also the
		// left mouse button; touches are at screen points (origin bottom-left).
		public static void Click(float x, float y) {
			Input.click = new Vector2(x, y);
			Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		}

		public static void Press(string name) {
			Input.pressed.Add(name);
		}

		public static void Touch(int id, float x, float y) {
			Input.touchList.RemoveAll(touch => touch.fingerId == id);
			Input.touchList.Add(new Touch { fingerId = id, position = new Vector2(x, y), phase = TouchPhase.Began });
		}

		public static void Drag(int id, float x, float y) {
			Move(id, new Vector2(x, y), TouchPhase.Moved);
		}

		public static void Lift(int id) {
			Move(id, null, TouchPhase.Ended);
		}

		static void Move(int id, Vector2? position, TouchPhase phase) {
			int i = Input.touchList.FindIndex(touch => touch.fingerId == id);
			if (i < 0)
				return;
			Touch moved = Input.touchList[i];
			moved.position = position ?? moved.position;
			if (moved.phase != TouchPhase.Began || phase == TouchPhase.Ended)
				moved.phase = phase;
			Input.touchList[i] = moved;
		}

		public static void Collide(GameObject target) {
			collisions.Add(target);
		}
	}
}
