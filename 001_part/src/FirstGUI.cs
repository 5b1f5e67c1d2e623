/*
 * Drives the intro overlay and, through flags on FirstCod, starts that script's audio and camera,
 * using a timer that counts up to 30 seconds.
 */
using UnityEngine;

public class FirstGUI : MonoBehaviour {

	public float Mtime;
	public Texture Map1;
	public GameObject CameraM;
	public FirstCod CameraScript;
	private Color col;

	void Start ()//Initialisation au lancement du jeu
	{
		Mtime=0f;
		col = guiTexture.color;
		guiTexture.pixelInset = new Rect(-(Screen.width+10)/2, -(Screen.height+10)/2, Screen.width+10,Screen.height+10);
		CameraScript =(FirstCod) CameraM.GetComponent("FirstCod"); 
	}

	void Update ()//This function is called every frame
	{
		if(Mtime<30f){Mtime+=Time.deltaTime;}
		
		if(Mtime>1f){guiTexture.texture = Map1;
			         CameraScript.AudioOn =true;}
		
		if(col.a>0f&&Mtime>8f){
			CameraScript.Begin =true;
			// Alpha falls by 0.2 per second, so an alpha of 1 is gone about five seconds after the
			// 8-second mark.
			col.a -= Time.deltaTime/5;
			guiTexture.color = col;}
		
	}
}
