// Stand-in for the Unity engine's runtime services: time, input, prefs, levels, screen, movie and
// log. What a device would report (touches, screen size, network) is the host's setting.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// The touches and the mouse as the host sets them for one frame; the frame clears them.
	/// </summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static bool mouseButtonDown;
		public static Vector3 mousePosition;

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch (int index) {
			return touches[index];
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && mouseButtonDown;
		}
	}

	/// <summary>
	/// Prefs kept in memory; a missing key reads as 0.
	/// </summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static int GetInt (string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is int ? (int)value : 0;
		}

		public static float GetFloat (string key) {
			object value;
			return prefs.TryGetValue(key, out value) && value is float ? (float)value : 0f;
		}

		public static void SetInt (string key, int value) {
			prefs[key] = value;
		}

		public static void SetFloat (string key, float value) {
			prefs[key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear();
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public class AsyncOperation {
	}

	/// <summary>
	/// A level load is recorded at once and takes effect at the end of the frame, when every object
	/// that DontDestroyOnLoad did not keep is dropped.
	/// </summary>
	public static class Application {
		public static string loadedLevelName = "";
		public static int loadedLevel = -1;
		public static bool quitCalled;
		public static NetworkReachability internetReachability;

		public static void LoadLevel (string name) {
			loadedLevelName = name;
			Engine.levelAsked = true;
		}

		public static void LoadLevel (int index) {
			loadedLevel = index;
			Engine.levelAsked = true;
		}

		public static AsyncOperation LoadLevelAsync (string levelName) {
			LoadLevel(levelName);
			return new AsyncOperation();
		}

		public static AsyncOperation LoadLevelAsync (int index) {
			LoadLevel(index);
			return new AsyncOperation();
		}

		/// <summary>
		/// The first call tells every live object OnApplicationQuit.
		/// </summary>
		public static void Quit () {
			if (quitCalled) return;
			quitCalled = true;
			Engine.Broadcast("OnApplicationQuit");
		}
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout {
		public const int NeverSleep = -1;
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld {
		/// <summary>
		/// The last movie asked for.
		/// </summary>
		public static string movie;

		public static void PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode) {
			movie = path;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine(message);
		}

		public static void LogError (object message) {
			Console.Error.WriteLine(message);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}
}
