/*
 * Clicking steps the camera's MenuSCR level index down one, flags level and score to refresh, and
 * saves it under LevelSwitch.
 */
using UnityEngine;

public class back_level : MonoBehaviour {
	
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
		
		// Lower bound: at 0 the click does nothing.
		if(show.LevelSwicher > 0)
		{
			show.LevelSwicher --;
			
			show.set_level = false;
			show.level_set = true;
			score.set_score = false;
			
			PlayerPrefs.SetInt("LevelSwitch",show.LevelSwicher);
		}
		
	}
}
