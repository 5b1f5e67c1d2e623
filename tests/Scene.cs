using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The shared helper: each test begins from a clean engine and clean SDK stand-ins, makes the
/// objects a scene holds, and runs frames.
/// </summary>
public abstract class Scene {
	protected Scene () {
		Engine.Reset();
		FB.players.Clear();
		FB.photos.Clear();
		FB.feeds.Clear();
		FB.IsLoggedIn = false;
		GPGSUnityPlugin.scores.Clear();
		GPGSUnityPlugin.debugLog = GPGSUnityPlugin.started = GPGSUnityPlugin.connected = GPGSUnityPlugin.signedIn = false;
		GPGSUnityPlugin.shown = null;
		PlayHavenManager.instance = new PlayHavenManager();
		GoogleAnalytics.instance = null;
	}

	/// <summary>
	/// A new object with the given tag and with a component of each given type.
	/// </summary>
	protected static GameObject Make (string name, string tag = "Untagged", params System.Type[] parts) {
		GameObject o = new GameObject(name);
		o.tag = tag;
		foreach (System.Type part in parts) typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(o, null);
		return o;
	}

	protected static T Add<T> (string name, string tag = "Untagged") where T : Component, new() {
		return Make(name, tag).AddComponent<T>();
	}

	protected static void Run (int frames, float deltaTime = 0.02f) {
		for (int i = 0; i < frames; i++) Engine.Frame(deltaTime);
	}

	protected static void Touch (float x, float y, TouchPhase phase = TouchPhase.Began) {
		Input.touches = new[] { new Touch { position = new Vector2(x, y), phase = phase } };
	}

	/// <summary>
	/// Clicks the middle of what the last OnGUI pass drew with this text, then runs the frame.
	/// </summary>
	protected static void ClickGui (string text) {
		Rect r = GUI.drawn.FindLast(d => d.text == text).rect;
		Input.mouseButtonDown = true;
		Input.mousePosition = new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0);
		Run(1);
	}

	/// <summary>
	/// The main camera with the menu, and the two texts that the menu writes.
	/// </summary>
	protected static MenuSCR MenuCamera () {
		GameObject camera = Make("Main Camera", "MainCamera", typeof(Camera), typeof(UnityEngine.Animation));
		Make("Total", "totalscore", typeof(TextMesh));
		MenuSCR menu = camera.AddComponent<MenuSCR>();
		menu.Level_name = Make("Level_name", "Untagged", typeof(TextMesh));
		return menu;
	}

	protected static string Text (GameObject o) {
		return o.GetComponent<TextMesh>().text;
	}
}
