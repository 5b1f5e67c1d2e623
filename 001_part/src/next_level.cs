/*
 * Clicking steps the camera's MenuSCR level index up one, flags level and score to refresh, and
 * saves it under LevelSwitch.
 */
using UnityEngine;

public class next_level : MonoBehaviour {

	public MenuSCR show;
	public Clilc_level lev;
	
	public ScoreShow score;
	
	// Use this for initialization
	void Start () {
	
		show = Camera.main.GetComponent<MenuSCR>();
		score = GameObject.Find("Score").GetComponent<ScoreShow>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		
	}
	
	void OnMouseDown() 
	{
		
		// Upper bound: from 5 a click gives 6; at 6 nothing changes.
		if(show.LevelSwicher < 6)
		{	
			show.LevelSwicher ++;
			
			show.set_level = false;
			show.level_set = true;
			score.set_score = false;
			
			PlayerPrefs.SetInt("LevelSwitch",show.LevelSwicher);
		}
		
	}
}
