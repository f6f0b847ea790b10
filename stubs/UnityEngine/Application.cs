// Stand-in for Unity's engine (UnityEngine): the application, input, time, screen, preferences,
// log, resources and immediate-mode GUI. The host sets the time, the screen size and the key
// pressed this frame; GUI draws nothing and keeps what it was asked to draw.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string srcValue = string.Empty;
		public static int loadedLevel;
		public static bool quitRequested;
		public static readonly List<string> evaluatedScripts = new List<string>();

		/// <summary>
		/// There are no scene files, so a level is named by its index.
		/// </summary>
		public static string loadedLevelName { get { return "Level" + loadedLevel; } }

		public static void ExternalEval(string script)
		{
			evaluatedScripts.Add(script);
		}

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				if (!gameObject.keptOnLoad)
				{
					Object.Destroy(gameObject);
				}
			}
			foreach (GameObject gameObject in GameObject.scene.ToArray())
			{
				gameObject.SendMessage("OnLevelWasLoaded", index);
			}
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	public static class Input
	{
		public static KeyCode keyDownThisFrame;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDownThisFrame;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
	}

	public static class Screen
	{
		public static int width;
		public static int height;
	}

	public static class PlayerPrefs
	{
		private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}
	}

	public static class Debug
	{
		public static readonly List<string> errors = new List<string>();

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			errors.Add(message.ToString());
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Mathf
	{
		public static float Max(float a, float b)
		{
			return Math.Max(a, b);
		}

		public static float Round(float f)
		{
			return (float)Math.Round(f);
		}

		public static float PingPong(float t, float length)
		{
			float repeated = t - (float)Math.Floor(t / (length * 2)) * length * 2;
			return length - Math.Abs(repeated - length);
		}
	}

	public static class Resources
	{
		/// <summary>
		/// Finds the art that the project ships as Resources/NAME.png beside the program.
		/// </summary>
		public static Object Load(string path)
		{
			bool shipped = File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png"));
			return shipped ? new Texture2D { name = path } : null;
		}
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	public static class GUI
	{
		public static readonly List<KeyValuePair<Rect, Texture>> drawn = new List<KeyValuePair<Rect, Texture>>();

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			drawn.Add(new KeyValuePair<Rect, Texture>(position, image));
		}
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
		public GUIStyle toggle = new GUIStyle();
		public GUIStyle[] customStyles = new GUIStyle[0];
	}
}
