using UnityEngine;




public class FirstCodNew : MonoBehaviour
{
	bool InizBool;
    

	   string[] PrefPlayLEVELS;
	   string[] PrefPlaySTEPS;
	   private string StringLEVL;
	   private string StringSTEP;
       private string[] PrefPlaySCORE;
	   private string StringSCORE;	
	void Awake ()//Initialisation au lancement du jeu
        {  
	    // Same routing as in FirstCod, but in Awake; only a first play (quatenex set, switch not 11) resets the progress.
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
	Screen.sleepTimeout = -1;
		
    
    
    PrefPlaySTEPS   = new string[106];
	PrefPlayLEVELS  = new string[106];
    PrefPlaySCORE   = new string[106];
}
	
	void Update () //This function is called every frame to destroy pref
	{
      // On the first frame of a first play it zeroes level, steps and score for keys 1 to 105, then never again.
      if(InizBool){
	    
	    PlayerPrefs.SetInt("Sound",1);
		PlayerPrefs.SetInt("EndScen",0);
		
	   for(int i=1;i<106;i++)
	   {
	     StringLEVL=i.ToString();
	     PrefPlayLEVELS[i]=string.Format("level"+StringLEVL);
	     StringSTEP=i.ToString();
	     PrefPlaySTEPS[i]=string.Format("steps"+StringSTEP);
         StringSCORE=i.ToString();
	     PrefPlaySCORE[i]=string.Format("score"+StringSCORE);
	     PlayerPrefs.SetInt(PrefPlayLEVELS[i],0);
		 PlayerPrefs.SetInt(PrefPlaySTEPS[i],0);
         PlayerPrefs.SetInt(PrefPlaySCORE[i],0);
	   }
	
	 
	   InizBool=false;
	}    
	}
	
}
