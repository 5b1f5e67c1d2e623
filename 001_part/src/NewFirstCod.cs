using UnityEngine;




public class NewFirstCod : MonoBehaviour
{
	bool InizBool;
    

	   private int[] LevelCount;
	   string[] PrefPlayLEVELS;
       private int[] LevelSteps;
	   string[] PrefPlaySTEPS;
	   private string StringLEVL;
	   private string StringSTEP;
	
	void Awake ()//Initialisation au lancement du jeu
        {
	    if (PlayerPrefs.GetInt("quatenex") == 0) {
			Application.LoadLevel("QuatenexVideo");
		}else{
			PlayerPrefs.SetInt("quatenex",0);
			 //start destroy prefs zero
			InizBool=true;
			if(PlayerPrefs.GetInt("switch")==11){
			InizBool=false;
         	Application.LoadLevel("MainMenu");	
			}
		}
	}
	
void Start ()//Initialisation au lancement du jeu
{ 
	// -1 keeps the screen from sleeping.
	Screen.sleepTimeout = -1;
	audio.Play();
    
    // The arrays hold 91 entries, so the loop clears level1 to level90 and steps1 to steps90,
    // leaving index 0 unused.
    PrefPlaySTEPS   = new string[91];
	PrefPlayLEVELS  = new string[91];
}
	
	void Update () //This function is called every frame to destroy pref
	{
      // The reset runs once, on the first frame of a first play.
      if(InizBool){
	    
	    PlayerPrefs.SetInt("Sound",1);
		PlayerPrefs.SetInt("EndScen",0);
		
	   for(int i=1;i<91;i++)
	   {
	     StringLEVL=i.ToString();
	     PrefPlayLEVELS[i]=string.Format("level"+StringLEVL);
	     StringSTEP=i.ToString();
	     PrefPlaySTEPS[i]=string.Format("steps"+StringSTEP);
	     PlayerPrefs.SetInt(PrefPlayLEVELS[i],0);
		 PlayerPrefs.SetInt(PrefPlaySTEPS[i],0);
	   }
	   InizBool=false;
	}   
	     
	}
	
}
