/*
 * Main menu controller. On Start it connects to Google Play Games, loads per-level progress from
 * PlayerPrefs, sums the saved level scores into total_score, and shows that total on the object
 * tagged totalscore. On each GUI pass it writes the chapter name chosen by LevelSwicher into
 * Level_name. Other scripts read total_score, LevelSteps and SoundOnOff from this component on the
 * main camera. Sign-in runs five seconds after connections start, through Invoke.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.SavedGame;

public class MenuSCR : MonoBehaviour {
	
	//---------------
	public int total_score;
	public int level_count;
	
	
	//--------------
	public int LevelSwicher;
	
	//----------------
	public GUIStyle STYLEGUI;
	
	public int 		CH1;
	public int 		CH2;
	public int 		CH3;
	public int 		CH4;
	public int 		CH5;
	public int 		CH6;
	public int 		CH7;
	
	//---------------
	
	public GameObject CameraScore;
	public GUIStyle GuiStyle;
	
	//-------------
	public bool SoundOnOff;
	public bool ShowMain;
	public bool SevOver;
	
	//--------------
	public int[]  LevelCount;
	public int[]  LevelSteps;
	public int[]  LevelScore;
	
	//----------------
	public string[] PrefPlayLEVELS;
	public string[] PrefPlaySTEPS;
	public string[] PrefPlaySCORE;
	
	//---------------------------
	
	public string StringLEVL;
	public string StringSTEP;
	public string StringSCORE;
	//--------
	public GameObject Level_name;
	
	public bool set_level;
	
	public bool level_set;
	
	TextMesh text_name;

	void Awake() {
        GPGSUnityPlugin.EnableDebugLog(true);
        GPGSUnityPlugin.StartPlay(true);

    }
	// Use this for initialization
	void Start () {		
		GPGSUnityPlugin.StartConnections ();
		// The name passed to Invoke must match the gogle method below, or the delayed sign-in does
		// not run.
		Invoke ("gogle", 5f);
		if (GoogleAnalytics.instance) 
			GoogleAnalytics.instance.LogScreen (Application.loadedLevelName);
		total_score=0;
		
		
		
		
		// The arrays hold 106 slots, but the loop starts at 1, so index 0 is never loaded and
		// levels run from 1 to 105.
		level_count=106;
		level_set=true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		LevelSwicher=0;
		ShowMain=true;
		CH1=1;
		CH2=16;
		CH3=31;
		CH4=46;
		CH5=61;
		CH6=76;
		
		LevelCount=new int[level_count];
		LevelSteps=new int[level_count];
		LevelScore=new int[level_count];
		PrefPlayLEVELS=new string[level_count];
		PrefPlaySTEPS=new string[level_count];
		PrefPlaySCORE=new string[level_count];
	
		for(int a=1;a<level_count;a++)
		{
			LevelCount[a]=0;
			LevelSteps[a]=0;
			LevelScore[a]=0;
			
			StringLEVL=a.ToString();
			// Keys are plain concatenations, so a=7 gives level7, steps7 and score7; string.Format
			// returns that text unchanged because it holds no braces.
			PrefPlayLEVELS[a]=string.Format("level"+StringLEVL);
			StringSTEP=a.ToString();
			PrefPlaySTEPS[a]=string.Format("steps"+StringSTEP);
			StringSCORE=a.ToString();
			PrefPlaySCORE[a]=string.Format("score"+StringSCORE);
		
			LevelCount[1]=1;
			
			// PlayerPrefs.GetInt returns 0 for a key that was never saved, so unplayed levels add
			// nothing to total_score.
			LevelCount[a]=PlayerPrefs.GetInt(PrefPlayLEVELS[a]);
			LevelSteps[a]=PlayerPrefs.GetInt(PrefPlaySTEPS[a]);
			LevelScore[a]=PlayerPrefs.GetInt(PrefPlaySCORE[a]);
			
			//----------------------------SCORE--------------------------
			total_score+=LevelScore[a];
		}
		
		PlayerPrefs.SetInt("switch",11);
		//------------------Level_name--------------
		
		text_name=Level_name.GetComponent<TextMesh>();
		//--------------------------TOTAL_SCORE---------------------------------
		
		GameObject tscore=GameObject.FindGameObjectWithTag("totalscore");
		TextMesh text_tscore=tscore.GetComponent<TextMesh>();
		
		text_tscore.text=total_score.ToString();
		//------------------------
	}

	void gogle(){
        GPGSUnityPlugin.BeginUserInitiatedSignIn();
	}



	// Update is called once per frame
	void Update () {
		CH1=0;
		CH2=15;
		CH3=30;
		CH4=45;
		CH5=60;
		CH6=75;
		CH6=90;
		
		if(LevelSwicher>6)LevelSwicher=6;
		if(LevelSwicher<0)LevelSwicher=0;
		
		// LevelSwicher follows the LevelSwitch pref every frame and is 0 when that pref is unset.
		LevelSwicher=PlayerPrefs.GetInt("LevelSwitch");
	}
	
	void OnGUI()
	{
		CH1=0;
		CH2=15;
		CH3=30;
		CH4=45;
		CH5=60;
		CH6=75;
		CH7=90;
		
		
		
			
		// Values 0 through 6 map to chapter names; any other value leaves the current text
		// unchanged.
		if(LevelSwicher==0)
		{
			//-----------------------------
			TextMesh text_name=Level_name.GetComponent<TextMesh>();
			text_name.text="Set";
		}
		if(LevelSwicher==1)
		{
			//-----------------------------
			text_name.text="RA";
		}
		else if(LevelSwicher==2)
		{
			//-----------------------------
			text_name.text="Sobek";
		}
		else if(LevelSwicher==3)
		{
			//------------
			text_name.text="SHU";
		}
		else if(LevelSwicher==4)
		{
			//-----------------------------
			text_name.text="Osiris";
		}
		else if(LevelSwicher==5)
		{
			//-----------------------------
			text_name.text="Hathor";
		}
		else if(LevelSwicher==6)
		{
			//-----------------------------
			text_name.text="Anubis";
		}	
	}
	
	
}
