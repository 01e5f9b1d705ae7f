// Stand-in for Unity's services and plain components: Time, Input, PlayerPrefs, Screen, Camera,
// Debug, Application, Resources, renderers, materials, audio, Animator, GUIText, GUITexture and
// Social. Nothing is drawn or heard; each component holds the values the scripts give it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Static services keep their state in plain fields that the host can set. Components hold what
	/// scripts give them and read it back. Camera maps screen and world points for an unrotated
	/// orthographic view, and PlayerPrefs saves integers as key=value lines.
	/// </summary>
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public enum KeyCode { None, Escape }

	// The host sets input for one frame; the engine clears it when the frame ends.
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		/// <summary>
		/// Only button 0 can be pressed here; Unity also reports buttons 1 and 2.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseButtonDown;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }

		public static void Load(string path)
		{
			if (!File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				int i = line.LastIndexOf('=');
				if (i > 0 && int.TryParse(line.Substring(i + 1), out int v)) ints[line.Substring(0, i)] = v;
			}
		}

		public static void Save(string path) { File.WriteAllLines(path, ints.Select(p => p.Key + "=" + p.Value)); }
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static int width = 1080, height = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;
	}

	public class Camera : Behaviour
	{
		public bool orthographic = true;
		public float orthographicSize = 5;
		public float nearClipPlane = 0.3f;
		public Color backgroundColor = Color.black;
		public int pixelWidth => Screen.width;
		public int pixelHeight => Screen.height;

		// The newest camera tagged MainCamera, so a level that replaces another takes over at once.
		public static Camera main => Engine.Live<Camera>().LastOrDefault(c => c.tag == "MainCamera");

		float unitsPerPixel => 2 * orthographicSize / pixelHeight;

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - pixelWidth / 2f) * unitsPerPixel, c.y + (p.y - pixelHeight / 2f) * unitsPerPixel, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / unitsPerPixel + pixelWidth / 2f, (p.y - c.y) / unitsPerPixel + pixelHeight / 2f, p.z - c.z);
		}
	}

	public enum LogType { Error, Log }

	public static class Debug
	{
		public static void Log(object message) => Print(message, LogType.Log);
		public static void LogError(object message) => Print(message, LogType.Error);

		static void Print(object message, LogType type)
		{
			Console.WriteLine((type == LogType.Error ? "Error: " : "") + message);
			// Handlers get an empty stack trace here, unlike Unity.
			Application.logMessageReceived?.Invoke(message + "", "", type);
		}
	}

	public static class Application
	{
		public static Action<string, string, LogType> logMessageReceived;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static void Register(string path, Object asset) { assets[path] = asset; }
		public static Object Load(string path) => assets.TryGetValue(path, out Object o) ? o : null;
		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Texture : Object { }
	public class Sprite : Object { }
	public class AudioClip : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial;
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Color color = Color.white;
		public Sprite sprite;
	}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, isPlaying;
		/// <summary>
		/// isPlaying stays true once set, since no clip ever ends here.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animator : Behaviour { }

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Color color = Color.white;
		public Texture texture;
	}

	// Scores are kept in memory per board; the Google Play Games stand-in reads and signs out the same user.
	public static class Social
	{
		public static readonly LocalUser localUser = new LocalUser();
		public static readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (localUser.authenticated)
			{
				if (!scores.ContainsKey(board)) scores[board] = new List<long>();
				scores[board].Add(score);
			}
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			foreach (var board in scores) Console.WriteLine("Leaderboard " + board.Key + ": " + string.Join(", ", board.Value));
		}
	}

	public class LocalUser : SocialPlatforms.ILocalUser
	{
		public bool authenticated { get; set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}
	}
}
