/*
 * Play button: clicking turns on the score display at level 1, plays the camera animation forward,
 * then sends the camera's MenuSCR total score to Facebook and, when online, to a Google Play Games
 * leaderboard. Hovering swaps the button material.
 */
using UnityEngine;

public class info_btn : MonoBehaviour {

	private Facebook_Connect fb;
	public Material out_btn;
	public Material over_btn;
	public GameObject btn;
	
	public ScoreShow sc;
	private int total_score;
	
	
	// Use this for initialization
	void Start () {
	
		sc = GameObject.Find("Score").GetComponent<ScoreShow>();
		total_score = 4;
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		
	}
	void OnMouseDown()
{
		
		sc.Score = true;
		sc.LevelSwicher = 1;
		// Stores a moment 1.8 seconds after the click for ScoreShow.
		sc.time = Time.time + 1.8f;
	
		
		// Speed 1 plays the clip forward; menu_btn plays it backward.
		Camera.main.animation["Camera_anim"].speed = 1f;
		Camera.main.animation.Play();
		MenuSCR cm = (MenuSCR)GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuSCR>();
		Debug.LogError("C == "+cm.total_score);
			fb = (Facebook_Connect)GameObject.FindGameObjectWithTag("facebook").GetComponent<Facebook_Connect>();
			
			if(fb != null)
			{
		        fb.Facebook_UpdateScore(cm.total_score);
			}
		
		// Sign-in is requested before every submit, and only when a network is reachable.
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			GPGSUnityPlugin.BeginUserInitiatedSignIn ();
			GPGSUnityPlugin.SubmitScore("YOUR_LEADERBOARD_ID",cm.total_score);
		}
		
		
}

void OnMouseOver()
{
	btn.renderer.material = over_btn;
}

void OnMouseExit()
{
	btn.renderer.material = out_btn;
}


}
