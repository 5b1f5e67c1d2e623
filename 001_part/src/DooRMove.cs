/*
 * Opens a pair of doors, with a door sound and a light flash, once the EndScript camera mover
 * reports that the camera has reached one of its targets. Start begins that camera move and
 * records the z values used for the end check. Update plays background audio until the doors
 * start, raises EndGame for GuiSCR, and slides both doors toward their targets.
 */
using UnityEngine;

public class DooRMove : MonoBehaviour {
    public GameObject DoorTarget1;
    public GameObject DoorTarget2;
    public GameObject Door2;
    public GameObject Door1;
    public GameObject Camera1;
	public EndScript CamSCR;
    public float SpeedX;
    public float SpeedY;
    public float SpeedZ;
    public float TimChec;
 	public Light DirLight;
 	public float DoorPos1Z;
 	public float DoorPos2Z;
 	public float D;
 	public bool AudioTrue;
 	public bool CamSCRMove;
 	public bool WinTrue;
 	public bool EndGame;
    
void Start () {
        WinTrue = true;
 			 TimChec=0;
 			DoorPos1Z=Door1.transform.position.z;
 			DoorPos2Z=DoorTarget1.transform.position.z;
        SpeedX = 0.11f;
        SpeedY = 0.11f;
        SpeedZ=0.11f;
 			audio.Pause();
 			AudioTrue=true;
        CamSCRMove = true;
        // This runs after EndScript's Awake has cleared Move, so it starts the camera's first leg.
        CamSCR.Move = true;
        EndGame = false;
}

void Update() {

            D=Door1.transform.position.z;
				
            if (WinTrue && AudioTrue) { audio.Play(); AudioTrue = false; }
            if (!WinTrue){audio.Pause();}

           // This fires only once, because CamSCRMove is then cleared. For example, if Door1 moves
           // from z 0 toward a target at z 1 at 0.11 per second, this trips at z 0.5, about 4.5
           // seconds into the move.
           if (D >= (DoorPos2Z - 0.5f) && CamSCRMove)
           {
               EndGame = true;
               CamSCR.Move = false;
               CamSCRMove = false;
               
           }

	    if (CamSCR.Target1 || CamSCR.Target2 || CamSCR.Target3)
		{ 
			TimChec += Time.deltaTime;
			// TimChec is never reset, so after the first two seconds the doors move every frame
			// while any target flag is set.
			if (TimChec > 2) { 
				if (WinTrue)
				{ Door1.audio.Play();WinTrue = false; DirLight.intensity = 2;}
				Door1.transform.position = new Vector3( 
			    Mathf.MoveTowards(Door1.transform.position.x, DoorTarget1.transform.position.x, SpeedX * Time.deltaTime),
				Mathf.MoveTowards(Door1.transform.position.y, DoorTarget1.transform.position.y, SpeedY * Time.deltaTime),
			    Mathf.MoveTowards(Door1.transform.position.z, DoorTarget1.transform.position.z, SpeedZ * Time.deltaTime));
				Door2.transform.position = new Vector3( 
			    Mathf.MoveTowards(Door2.transform.position.x, DoorTarget2.transform.position.x, SpeedX * Time.deltaTime),
				Mathf.MoveTowards(Door2.transform.position.y, DoorTarget2.transform.position.y, SpeedY * Time.deltaTime),
			    Mathf.MoveTowards(Door2.transform.position.z, DoorTarget2.transform.position.z, SpeedZ * Time.deltaTime));
				} 
			}
		}
}
