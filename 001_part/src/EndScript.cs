/*
 * Flies Camera1 through TAR1, TAR2 and TAR3 in turn, each leg with its own per-axis speeds, then
 * turns it toward TAR3's rotation and quits the application once the rotations match. Move, set by
 * DooRMove, starts the first leg. The Target flags record the last point the camera sat on and
 * choose the next leg, and DooRMove reads them to open its doors.
 */
using UnityEngine;

public class EndScript : MonoBehaviour {
	public GameObject TAR1;
    public GameObject TAR2;
	public GameObject TAR3;
    public GameObject Camera1;
    public float SpeedX1;
    public float SpeedY1;
    public float SpeedZ1;
    public float SpeedX2;
    public float SpeedY2;
    public float SpeedZ2;
    public float SpeedX3;
    public float SpeedY3;
    public float SpeedZ3;

	public float TimeCheck1;
    public float TimeCheck2;
 	public bool   Move;
 	public bool   Target1;
 	public bool   Target2;
 	public bool   Target3;
 
void  Awake (){
	Move=false;
	}
void  Start (){
	// Keeps the screen from dimming while the sequence plays.
	Screen.sleepTimeout = SleepTimeout.NeverSleep;	
	Target1=false;
	Target2=false;
  	SpeedX1 = 2;
     PlayerPrefs.SetInt ("EndScen",5);
 	SpeedY1= 2;
 	// With SpeedZ1 at 0 the first leg moves only x and y, so the camera matches TAR1 only if their
 	// z values already agree.
 	SpeedZ1 = 0;
 	SpeedX2 = 2;
 	SpeedY2= 0.22f;
 	SpeedZ2 = 1;
  	SpeedX3 = 1;
 	SpeedY3= 1;
 	SpeedZ3 = 1;
	}
void  Update (){
 TimeCheck1 +=  Time.deltaTime;
	// Exact float comparison works here because MoveTowards lands exactly on the target value. The
	// flags change only on a match, so after the camera leaves a point, that point's flag stays
	// set for the whole next leg.
	if (Camera1.transform.position.x==TAR1.transform.position.x
		&& Camera1.transform.position.y==TAR1.transform.position.y
			&& Camera1.transform.position.z==TAR1.transform.position.z)
				{Target1=true;Target2=false;Target3=false;Move=false;}
	
	else if (Camera1.transform.position.x==TAR2.transform.position.x
		&& Camera1.transform.position.y==TAR2.transform.position.y
			&& Camera1.transform.position.z==TAR2.transform.position.z)
				{Target1=false;Target2=true;Target3=false;Move=false;}

	else if (Camera1.transform.position.x==TAR3.transform.position.x
		&& Camera1.transform.position.y==TAR3.transform.position.y
			&& Camera1.transform.position.z==TAR3.transform.position.z)
				{Target1=false;Target2=false;Move=false;Target3=true;}
		
	if (Move)
	 Camera1.transform.position = new Vector3( 
			    Mathf.MoveTowards(Camera1.transform.position.x, TAR1.transform.position.x, SpeedX1 * Time.deltaTime),
				Mathf.MoveTowards(Camera1.transform.position.y, TAR1.transform.position.y, SpeedY1 * Time.deltaTime),
			    Mathf.MoveTowards(Camera1.transform.position.z, TAR1.transform.position.z, SpeedZ1 * Time.deltaTime));
			   if (Target1)
	 Camera1.transform.position = new Vector3( 
			    Mathf.MoveTowards(Camera1.transform.position.x, TAR2.transform.position.x, SpeedX2 * Time.deltaTime),
				Mathf.MoveTowards(Camera1.transform.position.y, TAR2.transform.position.y, SpeedY2 * Time.deltaTime),
			    Mathf.MoveTowards(Camera1.transform.position.z, TAR2.transform.position.z, SpeedZ2 * Time.deltaTime));
				if (Target2)
	 Camera1.transform.position = new Vector3( 
			    Mathf.MoveTowards(Camera1.transform.position.x, TAR3.transform.position.x, SpeedX3 * Time.deltaTime),
				Mathf.MoveTowards(Camera1.transform.position.y, TAR3.transform.position.y, SpeedY3 * Time.deltaTime),
			    Mathf.MoveTowards(Camera1.transform.position.z, TAR3.transform.position.z, SpeedZ3 * Time.deltaTime));
	
	if(Target3){
		TimeCheck2 +=  Time.deltaTime;
		if (TimeCheck2 > 1.2){
			// Each frame this interpolates from the current rotation, using a factor that grows
			// with total play time: 0.01 at 50 seconds, for example.
			Camera1.transform.rotation = Quaternion.Slerp(Camera1.transform.rotation, TAR3.transform.rotation, Time.time * 0.0002f);
			}
			}

	// Checked once TAR3 is reached, so a camera already at TAR3's rotation quits on arrival.
	if (Target3 && Camera1.transform.rotation==TAR3.transform.rotation)
				{Application.Quit();}
				
	}
}
