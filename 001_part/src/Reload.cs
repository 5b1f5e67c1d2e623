using UnityEngine;

public class Reload : MonoBehaviour {
	public	int loadlevel;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseDown() {
		print(loadlevel);
		// Reloads the current scene by name; loadlevel is only printed.
		Application.LoadLevel(Application.loadedLevelName);
}}
