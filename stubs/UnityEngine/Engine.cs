// Stand-in for Unity's engine services that the game's scripts call: time, screen, application,
// log, input and the immediate-mode GUI. What they change or draw goes to Host.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float timeScale { get; set; } = 1;
		public static float time { get; internal set; }
		public static float deltaTime => timeScale / 60;
	}

	public static class Screen {
		public static int width => 1920;
		public static int height => 1080;
		public static bool showCursor { get; set; } = true;
	}

	public static class Application {
		public static int targetFrameRate { get; set; }
		public static int loadedLevel { get; internal set; }

		// Unity loads the level once the frame is over; Host does the same.
		public static void LoadLevel(int index) {
			Debug.Log("LoadLevel " + index);
			Host.LevelToLoad = index;
		}

		public static void OpenURL(string url) {
			Debug.Log("OpenURL " + url);
		}

		public static void Quit() {
			Debug.Log("Quit");
			Host.Quitting = true;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Host.Logged?.Invoke(message == null ? "Null" : message.ToString());
		}
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	// Input for one frame, set through Host; keys and buttons are down for that frame only.
	public static class Input {
		internal static readonly List<Touch> touchList = new List<Touch>();
		internal static readonly HashSet<string> pressed = new HashSet<string>();
		internal static Vector2? click;

		public static Touch[] touches => touchList.ToArray();
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetButton(string buttonName) => pressed.Contains(buttonName);
		public static bool GetKey(KeyCode key) => pressed.Contains(key.ToString());
		public static bool GetKeyDown(KeyCode key) => GetKey(key);
		public static bool GetMouseButton(int button) => click.HasValue;
		public static bool GetMouseButtonDown(int button) => click.HasValue;
	}

	public class GUIStyle {
	}

	public class GUISkin : Object {
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI {
		static readonly GUISkin standard = new GUISkin();
		static GUISkin current = standard;

		public static GUISkin skin {
			get => current;
			set => current = value ?? standard;
		}

		public static void DrawTexture(Rect position, Texture image) => Host.Draw("DrawTexture", image, position);
		public static void Box(Rect position, Texture image) => Host.Draw("Box", image, position);
		public static void Label(Rect position, Texture image) => Host.Draw("Label", image, position);

		// True when this frame's click falls in the button.
		public static bool Button(Rect position, Texture image) {
			Host.Draw("Button", image, position);
			return Input.click.HasValue && position.Contains(Input.click.Value);
		}
	}

	public static class GUILayout {
		// Laid out at the top-left corner.
		public static bool Button(Texture image) => GUI.Button(new Rect(0, 0, 100, 20), image);
	}
}

// The scripts name this namespace and use none of it; a namespace exists only with a type in it.
namespace UnityEngine.UI {
	internal class Placeholder {
	}
}
