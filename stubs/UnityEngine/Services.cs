// Stand-in for the rest of Unity that the game's scripts call: Time, Input, Screen, PlayerPrefs
// (kept in a file), Debug, Application, Camera, the attributes, Social (a local sign-in) and
// plain-state Animator, AudioSource, particles, LineRenderer and Joint. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Plain fields set from outside; in Unity, time and deltaTime are read-only.
		/// </summary>
		public static float time, deltaTime;
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Space }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>A key is down for the frame after it is pressed; a touch holds for the frames the host feeds it.</summary>
	public static class Input
	{
		private static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
		private static readonly Queue<Touch> touches = new Queue<Touch>();
		private static Touch? current;

		public static void PressKey(KeyCode key) { pressed.Add(key); }
		public static void FeedTouch(Vector2 position, TouchPhase phase) { touches.Enqueue(new Touch { position = position, phase = phase }); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static int touchCount { get { return current.HasValue ? 1 : 0; } }
		/// <summary>
		/// Ignores the index and returns the single current touch; with none, reading current.Value
		/// throws InvalidOperationException.
		/// </summary>
		public static Touch GetTouch(int index) { return current.Value; }

		internal static void NextFrame()
		{
			down.Clear();
			down.UnionWith(pressed);
			pressed.Clear();
			current = touches.Count > 0 ? touches.Dequeue() : (Touch?)null;
		}

		internal static void Clear() { pressed.Clear(); down.Clear(); touches.Clear(); current = null; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed values the game reads as display size and density, unlike Unity, which reports the
		/// real screen.
		/// </summary>
		public static int width = 480, height = 800, sleepTimeout;
		public static float dpi = 160f;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Kept in memory, read from and written to one file: a line a key.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "game-prefs.txt");
		private static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
						foreach (string line in File.ReadAllLines(path))
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return HasKey(key) ? int.Parse(Values[key]) : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0f) { return HasKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return HasKey(key) ? Values[key] : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void DeleteAll() { Values.Clear(); }

		public static void Save()
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
			File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>A load happens at the end of the frame, through the scenes in Engine.Scenes.</summary>
	public static class Application
	{
		public static string loadedLevelName = string.Empty;
		public static void LoadLevel(string name) { Engine.sceneToLoad = name; }
		public static void LoadLevel(int index) { Engine.sceneToLoad = Engine.Scenes.Keys.ElementAt(index); }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go ? go.GetComponent<Camera>() : null; } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float pitch = 1f, volume = 1f;
		public bool isPlaying;
		public AudioClip lastClip;
		/// <summary>
		/// isPlaying stays set until Stop, since no clip runs; Unity clears it when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastClip = clip; }
	}

	/// <summary>Holds its parameters and the state last played; runs no clips.</summary>
	public class Animator : Behaviour
	{
		private readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public string state = string.Empty;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public void Play(string stateName) { state = stateName; }
	}

	public class ParticleEmitter : Component
	{
		public int particleCount;
		public void ClearParticles() { particleCount = 0; }
	}

	public class ParticleSystem : Component
	{
		public int particleCount;
		public void Clear() { particleCount = 0; }
	}

	public class LineRenderer : Component
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
	}

	public class Joint : Component
	{
		public Rigidbody connectedBody;
	}

	[AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	[AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Class)] public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	[AttributeUsage(AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public readonly Type type;
		public RequireComponent(Type type) { this.type = type; }
	}

	/// <summary>A local sign-in that succeeds; each board's best score and the achievements are kept in memory.</summary>
	public static class Social
	{
		public class LocalUser
		{
			public bool authenticated;
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		public static readonly LocalUser localUser = new LocalUser();
		public static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public static readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			// A board keeps the best score it has been sent.
			if (localUser.authenticated && (!scores.ContainsKey(board) || score > scores[board])) scores[board] = score;
			callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (localUser.authenticated) achievements[achievementID] = progress;
			callback(localUser.authenticated);
		}
	}
}
