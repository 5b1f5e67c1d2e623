/*
 * Plays a four-caption intro story, then fades to the "MainMenu" scene. Each frame, Update checks
 * the stage flags Nkar1 to Nkar4 and then EndM, in order. Each stage writes its caption into a
 * pair of TextMesh objects and slides Camera2 along x to its own target. Once the camera arrives,
 * the stage waits ten seconds or for any touch before handing over to the next flag. Because the
 * stages are checked in order, a stage that ends starts the next one's work in the same frame. The
 * GUITexture's alpha, held in Col, is shared by the fade-out and fade-in code.
 */
using UnityEngine;

public class SecondCod : MonoBehaviour {
	public GameObject Camera2;
	public bool EndM;
	public bool NorM;
	public bool Nkar1,Nkar2,Nkar3,Nkar4;
	public bool GuiLImit;
	public bool NGUIkar1,NGUIkar2,NGUIkar3,NGUIkar4;
	/// <summary>
	/// Absolute x targets for stages two to four, set in Start as 6, 12 and 18 units right of where
	/// Camera2 starts.
	/// </summary>
	private float CameraTar1,CameraTar2,CameraTar3;
	private float TimeMGUI;
	//MaxTime after nkar will diseappear;
	private float TimeNkarLimit;
	// The limit to dont let the GUI change;
	private float TimeGUILimit;
	/// <summary>
	/// Seconds spent on the current caption after its camera has arrived; reset to zero on each
	/// stage change.
	/// </summary>
	private float TimeNkar;
	private float Camera1MoveSpeed;
	public float ImgPosX,ImgPosY;
	public float ImgWidth,ImgHight;
	public GameObject text,text1,text2,text3,text4,text5,text6,text7;
	private Color Col;
	private GUITexture Gtex;
	private bool InizBool;
	
	void Start(){
		Camera1MoveSpeed = 3.0f;
		// At 3 units per second, each 6-unit step between targets takes about 2 seconds.
		CameraTar1 = Camera2.transform.position.x+6.0f;
		CameraTar2 = Camera2.transform.position.x+12.0f;
		CameraTar3 = Camera2.transform.position.x+18.0f;
		NorM = true;
		EndM = false;
		Nkar1 = true;
		Nkar2 = false;
		Nkar3 = false;
		Nkar4 = false;
		NGUIkar1 = false;
		NGUIkar2 = false;
		NGUIkar3 = false;
		NGUIkar4 = false;
		GuiLImit = true;
		Gtex = GetComponent<GUITexture> ();
		Col = Gtex.color;
		Col.a = 0.0f;
		Gtex.color = Col;
		// Doubled inset centred on the screen, so the texture covers the whole view when it fades
		// in at the end.
		Gtex.pixelInset = new Rect (-Screen.width/2,-Screen.height/2,2*Screen.width,2*Screen.height);
		TimeMGUI = 0.0f;
		TimeNkarLimit = 10.0f;
		TimeGUILimit = 3.0f;
		TimeNkar = 0.0f;
		ImgPosX = 20;
		ImgPosY = 30;
		ImgWidth = Screen.width/1.7f;
		ImgHight = Screen.height-60;
	}
	
	// Update is called once per frame
	void Update () {
		// Fades the overlay out only when Camera2's depth is above -1 and alpha is above zero;
		// GuiLImit makes this happen once.
		if (Camera2.camera.depth > -1.0f && Col.a>0.0f) {
			if(TimeMGUI < TimeGUILimit+1.0f){TimeMGUI+=Time.deltaTime;}
			if(TimeMGUI > TimeGUILimit && GuiLImit){
				Col.a-=0.002f;
				Gtex.color = Col;
				if(Col.a<=0.01f){Nkar1 = true; TimeMGUI = 0.0f; GuiLImit=false;}
			}
		}
	if (Nkar1 && TimeNkar < TimeNkarLimit +1.0f) {
			TextMesh NGuit1 = text1.gameObject.GetComponent<TextMesh> ();
			TextMesh NGuit = text.gameObject.GetComponent<TextMesh> ();
			NGuit.text = "Many many years ago in\nancient Egypt was built\nthe temple of Seven Gods.\nThere were kept the\ngreatest treasures of the\nancient world";
			NGuit1.text = "Many many years ago in\nancient Egypt was built\nthe temple of Seven Gods.\nThere were kept the\ngreatest treasures of the\nancient world";
			NGUIkar1 = true;
			// The first stage has no camera move, so its timer starts at once.
			TimeNkar+=Time.deltaTime;
			// Clearing TimeNkar here lets the Nkar2 block below pass its TimeNkar check in this
			// same frame.
			if(TimeNkar>TimeNkarLimit || Input.touchCount>0){Nkar2 = true; Nkar1 = false; NGUIkar1 = false; TimeNkar = 0.0f;}
	}
		
		if (Nkar2 && TimeNkar < TimeNkarLimit +1.0f) {
			text2.SetActive(true);
			text3.SetActive(true);
			TextMesh NGuit3 = text2.gameObject.GetComponent<TextMesh> ();
			TextMesh NGuit2 = text3.gameObject.GetComponent<TextMesh> ();
			NGuit2.text = "During the ages many\nadventurers had tried\nto take over them\nbut no one succeeded\nto get out of the temple";
			NGuit3.text = "During the ages many\nadventurers had tried\nto take over them\nbut no one succeeded\nto get out of the temple";
			// MoveTowards moves at most Time.deltaTime*3 units per frame. It returns the target
			// exactly once within that step, so the equality check below can become true.
			Camera2.transform.position = new Vector3(Mathf.MoveTowards(Camera2.transform.position.x,CameraTar1,Time.deltaTime*Camera1MoveSpeed),Camera2.transform.position.y,
			                                         Camera2.transform.position.z);
			
			// The timer only runs after arrival, so the 10-second limit excludes the 2-second
			// slide.
			if(Camera2.transform.position.x==CameraTar1){
				NGUIkar2 = true;
				TimeNkar+=Time.deltaTime;
				if(TimeNkar>TimeNkarLimit || Input.touchCount>0){
					Nkar3 = true; Nkar2 = false; NGUIkar2 = false; TimeNkar = 0.0f;}
			}
		}
		
		if (Nkar3 && TimeNkar < TimeNkarLimit +1.0f) {
			text4.SetActive(true);
			text5.SetActive(true);
			TextMesh NGuit4 = text4.gameObject.GetComponent<TextMesh> ();
			TextMesh NGuit5 = text5.gameObject.GetComponent<TextMesh> ();
			NGuit5.text = "Only a man who can\nsolve the all tasks in\nall halls of the temple\nwill be able to leave it";
			NGuit4.text = "Only a man who can\nsolve the all tasks in\nall halls of the temple\nwill be able to leave it";
			Camera2.transform.position = new Vector3(Mathf.MoveTowards(Camera2.transform.position.x,CameraTar2,Time.deltaTime*Camera1MoveSpeed),
			                                         Camera2.transform.position.y,Camera2.transform.position.z);
			
			if(Camera2.transform.position.x==CameraTar2){
				NGUIkar3 = true;
				TimeNkar+=Time.deltaTime;
				// Same hand-over as the other stages: the next flag is set, this one cleared, and
				// the timer reset.
				if(TimeNkar>TimeNkarLimit || Input.touchCount>0){Nkar4 = true; Nkar3 = false;  NGUIkar3 = false; TimeNkar = 0.0f;}
			}
		}
		
		if (Nkar4 && TimeNkar < TimeNkarLimit +1.0f) {
			text6.SetActive(true);
			text7.SetActive(true);
			TextMesh NGuit6 = text6.gameObject.GetComponent<TextMesh> ();
			TextMesh NGuit7 = text7.gameObject.GetComponent<TextMesh> ();
			NGuit7.text = "And the wisest\nwill become equal\nto the gods";
			NGuit6.text = "And the wisest\nwill become equal\nto the gods";
			Camera2.transform.position = new Vector3(Mathf.MoveTowards(Camera2.transform.position.x,CameraTar3,Time.deltaTime*Camera1MoveSpeed),
			                                         Camera2.transform.position.y,Camera2.transform.position.z);
			
			if(Camera2.transform.position.x==CameraTar3){
				NGUIkar4 = true;
				TimeNkar+=Time.deltaTime;
				// Setting EndM starts the fade-in block below in this same frame.
				if(TimeNkar>TimeNkarLimit || Input.touchCount>0){EndM = true; Nkar4 = false;  NGUIkar4 = false; TimeNkar = 0.0f;}
			}
		}
		
		if (EndM) {
			// Alpha rises by 0.005 per frame. From 0 it passes 0.5 after about 101 frames, which
			// triggers the scene load.
			if(Col.a<0.6f){
				Col.a += 0.005f;
				Gtex.color = Col;
			}
			if(Col.a>0.5f){
				Application.LoadLevel("MainMenu");
			}
		}
	}
}
