using UnityEngine;

public class Logo : MonoBehaviour
{  
	bool StartAtOnce;
   AsyncOperation async;
   public GameObject pr;

void Awake ()//Initialisation au lancement du jeu
{
	Handheld.PlayFullScreenMovie ("m.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
	pr.SetActive(true);
}

void Start ()
{   pr.guiTexture.pixelInset = new Rect(Screen.width/3, Screen.height/8, Screen.width/3, Screen.width/15);
	Screen.sleepTimeout = -1;
	 //start destroy prefs zero
	StartAtOnce=true;    
	// Setting quatenex to a non-zero value keeps the intro scripts from sending the player back to
	// the video.
	PlayerPrefs.SetInt("quatenex",9);
}
	
	void Update () //This function is called every frame to destroy pref
	{
	if(StartAtOnce){ 
		StartAtOnce=false; 
 
    // Switch 11 clears quatenex and goes to MainMenu; otherwise the first scene in the build is
    // loaded.
    if(PlayerPrefs.GetInt("switch")==11){
    PlayerPrefs.SetInt("quatenex",0);
	Application.LoadLevelAsync("MainMenu");} 
  else{
     Application.LoadLevelAsync(0);
  }   
 

	    	 
	
	}
	
	}
	
	}
