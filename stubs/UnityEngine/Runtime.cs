// Stand-in for the Unity engine's runtime services: time, input, application, log, saved values,
// render settings, camera, audio and sprites. Only the members the game's scripts call; the host sets
// input and reads Application's requests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase
	{
		Began, Ended, Canceled
	}

	public enum KeyCode
	{
		Escape
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Set by the host for the next frame; the loop clears it after each frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly List<KeyCode> keysDown = new List<KeyCode>();
		public static readonly List<int> mouseButtonsDown = new List<int>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key)
		{
			return keysDown.Contains(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return mouseButtonsDown.Contains(button);
		}

		internal static void Clear()
		{
			touches = new Touch[0];
			keysDown.Clear();
			mouseButtonsDown.Clear();
		}
	}

	public static class Application
	{
		// What the scripts asked for: the host builds levelToLoad next frame and stops on quitRequested.
		public static string levelToLoad;
		public static bool quitRequested;

		public static void LoadLevel(string name)
		{
			levelToLoad = name;
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL: " + url);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Kept in PlayerPrefs.txt in the working folder, a Key=Value line each.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values()
		{
			if (values == null)
			{
				values = new Dictionary<string, int>();
				foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
				{
					var parts = line.Split('=');
					if (parts.Length == 2)
					{
						values[parts[0].Trim()] = int.Parse(parts[1]);
					}
				}
			}
			return values;
		}

		public static int GetInt(string key)
		{
			return Values().GetValueOrDefault(key);
		}

		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Values().Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(path, values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public static class RenderSettings
	{
		public static bool fog;
		public static Color fogColor;
	}

	public class Camera : Component
	{
		public Color backgroundColor;

		// The scene's first camera.
		public static Camera main
		{
			get { return Engine.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class AudioSource : Component
	{
		public float volume = 1;
	}

	public class Sprite : Object
	{
	}
}
