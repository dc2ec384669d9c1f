// Stand-in for the Unity 4 engine (UnityEngine), not Unity itself: the static services. The screen is the
// scripts' native 800x480, the platform is Android, PlayerPrefs live in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Time
	{
		public static float timeScale = 1f;

		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.Report(message == null ? "Null" : message.ToString());
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		// Takes place at the end of the frame.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Engine.Report("OpenURL: " + url);
		}

		public static void Quit()
		{
			Engine.Report("Application.Quit");
			Engine.quit = true;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static void DeleteAll() { ints.Clear(); }

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}
	}

	public static class Random
	{
		static System.Random rng = new System.Random();

		public static int Range(int min, int max)
		{
			return max <= min ? min : rng.Next(min, max);
		}

		public static float Range(float min, float max)
		{
			return min + (float)rng.NextDouble() * (max - min);
		}
	}

	// The host's click of the frame, released at a point: Button and RepeatButton are true, Toggle flips.
	public static class Input
	{
		internal static bool down, up;
		internal static KeyCode key;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButtonDown(int button) { return down; }
		public static bool GetMouseButtonUp(int button) { return up; }
		public static bool GetKeyDown(KeyCode k) { return key == k; }
	}

	public class GUIStyle
	{
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static Vector3? click;
		static HashSet<string> shown = new HashSet<string>(), showing = new HashSet<string>();

		static bool Hit(Rect r)
		{
			return click != null && r.Contains(new Vector3((click.Value.x - matrix.t.x) / matrix.s.x, (click.Value.y - matrix.t.y) / matrix.s.y, 0));
		}

		public static bool Button(Rect position, string text, GUIStyle style) { return Hit(position); }
		public static bool RepeatButton(Rect position, string text, GUIStyle style) { return Hit(position); }
		public static bool Toggle(Rect position, bool value, string text, GUIStyle style) { return Hit(position) ? !value : value; }

		public static void DrawTexture(Rect position, Texture image)
		{
		}

		// A label is reported when it comes into view.
		public static void Label(Rect position, string text, GUIStyle style)
		{
			if (showing.Add(text) && !shown.Contains(text))
				Engine.Report("Label: " + text);
		}

		internal static void EndFrame()
		{
			var s = shown;
			shown = showing;
			showing = s;
			showing.Clear();
		}
	}
}
