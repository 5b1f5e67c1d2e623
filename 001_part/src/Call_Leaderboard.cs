/*
 * Tapping this object sends a score to a Google Play Games leaderboard when a network is
 * reachable, then opens the leaderboard view either way. Awake enables the plugin, and Start then
 * connects and asks the player to sign in.
 */
using UnityEngine;
using GooglePlayGames;



public class Call_Leaderboard : MonoBehaviour {

		
	int total_score;

	// Use this for initialization
	void Awake() {
        GPGSUnityPlugin.EnableDebugLog(true);
        GPGSUnityPlugin.StartPlay(true);
		
	}
	void Start () {
		total_score=0;

		GPGSUnityPlugin.StartConnections ();
		GPGSUnityPlugin.BeginUserInitiatedSignIn ();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnMouseDown(){
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			
			MenuSCR  menu=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuSCR>();
			// The score is read from the MenuSCR on the main camera at tap time.
			total_score=menu.total_score;
			
			GPGSUnityPlugin.SubmitScore("LEADERBOARD_ID", total_score);
		}
		GPGSUnityPlugin.ShowLeaderboards ();
		Debug.LogError ("Call_Leaderboard");
	}
}
