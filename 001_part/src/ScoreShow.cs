/*
 * Fills one chapter's level list with labels. For each entry of levels it writes the level number,
 * the par step count from the table built in Start, and the player's saved steps from
 * MenuSCR.LevelSteps. The chapter comes from Menu.LevelSwicher and is read once, on the first
 * OnGUI call, guarded by set_score. OnGUI also scales the immediate-mode GUI from a 1920 by 1080
 * layout to the real screen.
 */
using UnityEngine;

public class ScoreShow : MonoBehaviour {

	public int CHAP;

	public bool SoundOnOff;
	public GameObject Camera1;
	public GameObject MainCamer;
	public MenuSCR Menu;
	public GUIStyle GuiStyle;
	public bool Score;

	public int[] StepsCountArray;//хранилище
	public int[] StepsCountArrayLite;//хранилище
	
	public Texture main_bg;
	public GUISkin skin;
	
	public int LevelSwicher;

	public float time;
	
	public GameObject[] levels;
	public GameObject[] MinSc;
	public GameObject[] CurSc;

	public bool set_score;

	// Use this for initialization
	void Start () {
		int n=1;

		set_score=false;
		// Menu has to be found on MainCamer here, because Update and OnGUI both dereference it.
		Menu=(MenuSCR)MainCamer.GetComponent("MenuSCR");
		LevelSwicher=-1;
		SoundOnOff=Menu.SoundOnOff;
		
		// The table has 106 slots so that levels 1 to 105 index it directly; slot 0 keeps the
		// default 0.
		StepsCountArray=new int[106];
		for(int i=1;i<106;i++)
		{
			StepsCountArray[i]=0;
		}
		// n starts at 1 and grows by one after each store, so the values fill indices 1 to 105 in
		// order; each trailing number is n+1, not the index being written.
		StepsCountArray[n]=8;n++;//2
		StepsCountArray[n]=8;n++;//3
		StepsCountArray[n]=10;n++;//4
		StepsCountArray[n]=6;n++;//5
		StepsCountArray[n]=8;n++;//6
		
		StepsCountArray[n]=16;n++;//7
		StepsCountArray[n]=8;n++;//8
		StepsCountArray[n]=12;n++;//9
		StepsCountArray[n]=13;n++;//10
		StepsCountArray[n]=14;n++;//11
		
		StepsCountArray[n]=9;n++;//12
		StepsCountArray[n]=12;n++;//13
		StepsCountArray[n]=10;n++;//14
		StepsCountArray[n]=14;n++;//15
		StepsCountArray[n]=6;n++;//16
		
		StepsCountArray[n]=11;n++;//17
		StepsCountArray[n]=8;n++;//18
		StepsCountArray[n]=14;n++;//19
		StepsCountArray[n]=20;n++;//20
		StepsCountArray[n]=16;n++;//21
		
		StepsCountArray[n]=13;n++;//22
		StepsCountArray[n]=6;n++;//23
		StepsCountArray[n]=10;n++;//24
		StepsCountArray[n]=11;n++;//25
		StepsCountArray[n]=9;n++;//26
		
		StepsCountArray[n]=16;n++;//27
		StepsCountArray[n]=6;n++;//28
		StepsCountArray[n]=9;n++;//29
		StepsCountArray[n]=10;n++;//30
		StepsCountArray[n]=23;n++;//31
		
		StepsCountArray[n]=11;n++;//32
		StepsCountArray[n]=14;n++;//33
		StepsCountArray[n]=10;n++;//34
		StepsCountArray[n]=18;n++;//35
		StepsCountArray[n]=14;n++;//36
		
		StepsCountArray[n]=14;n++;//37
		StepsCountArray[n]=11;n++;//38
		StepsCountArray[n]=10;n++;//39
		StepsCountArray[n]=11;n++;//40
		StepsCountArray[n]=10;n++;//41
		
		StepsCountArray[n]=23;n++;//42
		StepsCountArray[n]=15;n++;//43
		StepsCountArray[n]=9;n++;//44
		StepsCountArray[n]=10;n++;//45
		StepsCountArray[n]=12;n++;//46
		
		StepsCountArray[n]=14;n++;//47
		StepsCountArray[n]=20;n++;//48
		StepsCountArray[n]=25;n++;//49
		StepsCountArray[n]=12;n++;//50
		StepsCountArray[n]=14;n++;//51
		
		StepsCountArray[n]=11;n++;//52
		StepsCountArray[n]=13;n++;//53
		StepsCountArray[n]=19;n++;//54
		StepsCountArray[n]=7;n++;//55
		StepsCountArray[n]=13;n++;//56
		
		StepsCountArray[n]=20;n++;//57
		StepsCountArray[n]=27;n++;//58
		StepsCountArray[n]=20;n++;//59
		StepsCountArray[n]=15;n++;//60
		StepsCountArray[n]=17;n++;//61
		
		StepsCountArray[n]=18;n++;//62
		StepsCountArray[n]=7;n++;//63
		StepsCountArray[n]=14;n++;//64
		StepsCountArray[n]=9;n++;//65
		StepsCountArray[n]=19;n++;//66
		
		StepsCountArray[n]=22;n++;//67
		StepsCountArray[n]=32;n++;//68
		StepsCountArray[n]=9;n++;//69
		StepsCountArray[n]=20;n++;//70
		StepsCountArray[n]=14;n++;//71
		
		StepsCountArray[n]=17;n++;//72
		StepsCountArray[n]=36;n++;//73
		StepsCountArray[n]=17;n++;//74
		StepsCountArray[n]=19;n++;//75
		StepsCountArray[n]=17;n++;//76
		
		StepsCountArray[n]=36;n++;//77
		StepsCountArray[n]=20;n++;//78
		StepsCountArray[n]=17;n++;//79
		StepsCountArray[n]=27;n++;//80
		StepsCountArray[n]=16;n++;//81
		
		StepsCountArray[n]=13;n++;//82
		StepsCountArray[n]=22;n++;//83
		StepsCountArray[n]=25;n++;//84
		StepsCountArray[n]=21;n++;//85
		StepsCountArray[n]=21;n++;//86
		
		StepsCountArray[n]=37;n++;//87
		StepsCountArray[n]=35;n++;//88
		StepsCountArray[n]=41;n++;//89
		StepsCountArray[n]=20;n++;//90
		StepsCountArray[n]=26;n++;//91
		
		StepsCountArray[n]=12;n++;//92
		StepsCountArray[n]=26;n++;//93
		StepsCountArray[n]=13;n++;//94
		StepsCountArray[n]=41;n++;//95
		StepsCountArray[n]=21;n++;//96
		
		StepsCountArray[n]=27;n++;//97
		StepsCountArray[n]=26;n++;//98
		StepsCountArray[n]=45;n++;//99
		StepsCountArray[n]=22;n++;//100
		StepsCountArray[n]=30;n++;//101
		
		StepsCountArray[n]=33;n++;//102
		StepsCountArray[n]=25;n++;//103
		StepsCountArray[n]=26;n++;//104
		StepsCountArray[n]=26;n++;//105
		// The last value lands at index 105 with no increment, which completes the table.
		StepsCountArray[n]=25;

	}

	// Update is called once per frame
	void Update () {
		SoundOnOff=Menu.SoundOnOff;
		
		// This local LevelSwicher starts at -1 and is held between -1 and 5; the chapter shown in
		// OnGUI comes from Menu.LevelSwicher instead.
		if (LevelSwicher > 5) LevelSwicher = 5;
		if (LevelSwicher < -1) LevelSwicher = -1;

	}
	
	void OnGUI()
	{

		// The scaling runs on every GUI pass, while the label fill below runs only once; the
		// labels are TextMesh objects, which GUI.matrix does not affect.
		AutoResize(1920, 1080);
	
	
		//------LevelSwicher----
		if(!set_score){
			set_score=true;
			// CHAP is the chapter's first level, at 15 levels per chapter: LevelSwicher 0 gives 1,
			// 2 gives 31, and 6 gives 91, so fifteen entries end at level 105, the last index in
			// both arrays.
			CHAP=15*Menu.LevelSwicher+1;
			//===========GET_LEVELS
			for(int i=0;i<levels.Length;i++)
			{
				//===========NAME
				TextMesh text_name=levels[i].GetComponent<TextMesh>();
				text_name.text="Level "+(i+CHAP);
				//===============MIN_SCORE
				TextMesh text_minsc=MinSc[i].GetComponent<TextMesh>();
				text_minsc.text="" + StepsCountArray[i+CHAP];
				//============PLAYER_SCORE
				TextMesh text_cursc=CurSc[i].GetComponent<TextMesh>();
				text_cursc.text="" + Menu.LevelSteps[i+CHAP];
			}
			//=====================
		}
	}
	
	public static void AutoResize(int screenWidth, int screenHeight)
	{
		// ratio is the real screen size over the design size; a 960x540 screen gives 0.5 on both
		// axes, so GUI drawn 1920 wide fills it exactly.
		Vector2 ratio = new Vector2((float)Screen.width / (float)screenWidth, (float)Screen.height / (float)screenHeight);
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(ratio.x, ratio.y, 1));
	}
	


	
}
