using UnityEngine;

/// <summary>
/// Intro: the camera moves to a target, waits for a tap near screen centre, opens two doors, flies
/// forward, and at the tunnel end resets level progress and hands over to Camera2.
/// </summary>
public class FirstCod : MonoBehaviour
{
	public GameObject Camera1;
	public GameObject CameraTarget;
	public GameObject door1;
	public GameObject door2;
	public GameObject Camera2;
	public bool AudioOn;
	public bool Begin;
	bool InizBool;
	float Mtime;

	private bool OpenTheDoor;
	private Vector3 target1;
	private Vector3 target2;
	private bool CameraArived;
	private float speedX;
	private float speedY;
	private float speedZ;
	private float SpeedK;
	private float doorSpeed;
	private float KeyDistance;
	private float toonelDistance;
	private bool AudioOff;
	public Light MainLight;
	public Quaternion rot;
	
	public GUITexture TopTo;
	public TopToScreen topIt;
	
	// prefs to storearays 
	private int[] LevelCount;
	string[] PrefPlayLEVELS;
	private int[] LevelSteps;
	string[] PrefPlaySTEPS;
	private string StringLEVL;
	private string StringSTEP;
	
	void Start ()//Initialisation au lancement du jeu
{ 		
	// -1 is SleepTimeout.NeverSleep, so the screen stays on during the intro.
	Screen.sleepTimeout = -1;
	 //start destroy prefs zero
		InizBool=true;
		// When quatenex is 0 it loads QuatenexVideo; otherwise it is cleared so the next start
		// goes to the video again, and switch 11 goes straight to MainMenu without resetting
		// progress.
		if(PlayerPrefs.GetInt("quatenex")==0)
		{
			Application.LoadLevel("QuatenexVideo");
		}
		else
		{
			PlayerPrefs.SetInt("quatenex",0);
			if(PlayerPrefs.GetInt("switch")==11)
			{
			InizBool=false;
         	Application.LoadLevel("MainMenu");	
			}
		}
    topIt = TopTo.GetComponent<TopToScreen>();

    AudioOn=false;
    AudioOff=true;
    CameraArived =false;
    OpenTheDoor  =false;

    // array prefbasic
    PrefPlaySTEPS   = new string[16];
	PrefPlayLEVELS  = new string[16];
//end prefs basic
    

    Mtime=0f;

    //camer speed
    speedX = 50f;
    speedY = 3.5f;
    speedZ = 50f;
    
// door polot speed
    doorSpeed=0.2f;

 //soul speed
    SpeedK=0f;

//key and door position
    KeyDistance=(door1.transform.position.x)-0.5f;

// end of the tonel distance
    toonelDistance = 560f;

// calculate the door traget 
    target1.x=door1.transform.position.x - 1.5f;
    // Each door slides 1.5 units on x and on z, the two doors in opposite directions.
    target2.x=door2.transform.position.x + 1.5f;
    target1.z=door1.transform.position.z + 1.5f;
    target2.z=door2.transform.position.z - 1.5f;
}
	
	void Update () //This function is called every frame 
{
//play sound at the begin 
	  if(AudioOn && AudioOff ){
	  AudioOff=false;
	  audio.Play();  
	  }
//Timer
	  if(Mtime<30){	  
	  Mtime+=Time.deltaTime;}
	  
//when the camera reach the door 
	  if(CameraArived){	  
	  topIt.StartIt = true; 
//Zoom in next scene	  
	  if(Input.GetMouseButtonDown(0)||(Input.touchCount>0&&Input.GetTouch(0).position.x > Screen.width/2-100 && Input.GetTouch(0).position.x < Screen.width/2+100&&Input.GetTouch(0).position.y > Screen.height/2-100 && Input.GetTouch(0).position.y < Screen.height/2+100))
    	{	
	  OpenTheDoor=true;
	  topIt.EndIt = false; 
	  
	   }
	   }
	   
	  if(OpenTheDoor){	  
// make the door smoth oponing
	  door1.transform.position = new Vector3(Mathf.MoveTowards(door1.transform.position.x, target1.x, doorSpeed * Time.deltaTime), door1.transform.position.y, Mathf.MoveTowards(door1.transform.position.z, target1.z, doorSpeed * Time.deltaTime));
      door2.transform.position = new Vector3(Mathf.MoveTowards(door2.transform.position.x, target2.x, doorSpeed * Time.deltaTime), door2.transform.position.y, Mathf.MoveTowards(door2.transform.position.z, target2.z, doorSpeed * Time.deltaTime));
		
  	  // The flight starts once door1 has moved 0.5 units along -x.
  	  if (door1.transform.position.x < KeyDistance){
	  
 //make the soul flay
  if (Camera1.transform.position.z <  toonelDistance){
	  // Speed grows with time: after 2 s SpeedK is 2, so the camera moves 21.6 units per second.
	  Camera1.transform.Translate(0, 0, SpeedK*10.8f *Time.deltaTime);   
      SpeedK +=Time.deltaTime;
      }  
		}
	  }

// stop camera and open the door when she reach the door 
	  if(Camera1.transform.position.x==CameraTarget.transform.position.x){
      if(Camera1.transform.position.y==CameraTarget.transform.position.y){							
	  if(Camera1.transform.position.z==CameraTarget.transform.position.z){	  
	  CameraArived=true;
	  // The tunnel ends 20 units past the arrival point, and the switch below fires at 18.
	  toonelDistance= Camera1.transform.position.z+20f;
				                      }
                                        }
	                                    }
	  if(!CameraArived && Begin){	 
//camer lerp speed
      Camera1.transform.position = new Vector3(Mathf.MoveTowards(Camera1.transform.position.x, CameraTarget.transform.position.x, speedX * Time.deltaTime),Mathf.MoveTowards(Camera1.transform.position.y, CameraTarget.transform.position.y, speedY * Time.deltaTime),Mathf.MoveTowards(Camera1.transform.position.z, CameraTarget.transform.position.z, speedZ * Time.deltaTime));
      rot = new Quaternion(0, Camera1.transform.rotation.y,Camera1.transform.rotation.z,Camera1.transform.rotation.w);
      Camera1.transform.rotation = Quaternion.Lerp(Camera1.transform.rotation, rot, speedX * Time.deltaTime / 100);
	  }	 

// darken the scene 
	  if(Camera1.transform.position.z>door1.transform.position.z){
      // A fixed 0.01 per frame, so the dimming speed follows the frame rate.
      MainLight.intensity -= (0.01f);
	  }

//switch to next level
	  if(Camera1.transform.position.z>toonelDistance-2f)
	  {
 //Init level
      	if(InizBool){       	     
	    PlayerPrefs.SetInt("Sound",1);
		PlayerPrefs.SetInt("EndScen",0);
		
		// Clears level1 to level15 and steps1 to steps15; index 0 of the arrays is unused.
		for(int i=1;i<16;i++)
	   {
		 StringLEVL=i.ToString();
	     PrefPlayLEVELS[i]=string.Format("level"+StringLEVL);
	     StringSTEP=i.ToString();
	     PrefPlaySTEPS[i]=string.Format("steps"+StringSTEP);
	     PlayerPrefs.SetInt(PrefPlayLEVELS[i],0);
		 PlayerPrefs.SetInt(PrefPlaySTEPS[i],0);
	   }
	    // This block runs on every later frame too, so InizBool keeps the reset to a single run.
	    InizBool=false;

  
}
	  audio.Pause();  
	  Camera2.camera.depth=0f;
	  Camera1.transform.position = new Vector3(1000,1000,1000);
	  }
  



}
}
