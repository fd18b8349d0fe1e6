// Stand-in for the Unity engine's input, screen, preferences, application and log: only what the
// game's scripts call, with the values set by the host. Not the engine itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static List<Touch> touches = new List<Touch>();
		static Vector3 mouse;
		static bool mouseDown;
		static KeyCode keyDown;

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }

		// As on a phone, the first touch moves the mouse and a touch that begins is a click.
		public static Vector3 mousePosition
		{
			get { return touches.Count > 0 ? (Vector3)touches[0].position : mouse; }
			set { mouse = value; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && (mouseDown || touches.Count > 0 && touches[0].phase == TouchPhase.Began);
		}

		public static bool GetKeyDown(KeyCode key) { return key == keyDown; }

		// The host's side: touches stay until changed; a click or a key is down for one frame.
		public static void SetTouches(params Touch[] current) { touches = new List<Touch>(current); }
		public static void Click(Vector3 position) { mouse = position; mouseDown = true; }
		public static void PressKey(KeyCode key) { keyDown = key; }

		// A touch that began or moved is held still after its frame; one that ended is gone.
		internal static void EndFrame()
		{
			mouseDown = false;
			keyDown = KeyCode.None;
			touches.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (int i = 0; i < touches.Count; i++)
			{
				Touch t = touches[i];
				t.phase = TouchPhase.Stationary;
				t.deltaPosition = Vector2.zero;
				touches[i] = t;
			}
		}

		internal static void Reset()
		{
			touches.Clear();
			mouse = Vector3.zero;
			EndFrame();
		}
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) { ints[key] = value; }

		internal static void Clear() { ints.Clear(); }
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		// The last page asked for; the stand-in opens no browser.
		public static string openedURL;

		public static void LoadLevel(int index)
		{
			Debug.Log("Loading scene " + index);
			loadedLevel = index;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("Opening " + url);
			openedURL = url;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}

	public sealed class HideInInspector : Attribute { }

	public sealed class SerializeField : Attribute { }

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
