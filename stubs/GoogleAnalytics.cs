// Stand-in for Google Analytics: it sends nothing and keeps each screen name logged. There is no
// instance until a host adds the component.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;
	public readonly List<string> screens = new List<string>();

	void Awake () {
		instance = this;
	}

	public void LogScreen (string title) {
		screens.Add(title);
	}
}
