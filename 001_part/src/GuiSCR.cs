/*
 * Fades a full-screen GUI texture out at a fifth of alpha per second from 0.8 s in, while dimming
 * DirLight toward 0.5. Once DooRMove raises EndGame it fades the texture back in and loads
 * MainMenu when alpha passes 0.5.
 */
using UnityEngine;

public class GuiSCR : MonoBehaviour {
	public GameObject Camera1;
    private Color Col;
    public EndScript CamSCR;
    public DooRMove CamDM;
    public Light DirLight;
    public float LightIntensity;
    public bool LightControl;
    public bool SevFalse;
    public bool SevTrue;

void  Start (){
	PlayerPrefs.SetInt  ("EndScen",13);
	CamSCR = (EndScript)Camera1.GetComponent("EndScript");
	CamDM = (DooRMove)Camera1.GetComponent("DooRMove");
   	Col = guiTexture.color;
   	guiTexture.pixelInset=new Rect( 
 	-(Screen.width+10)/2 , -(Screen.height+10)/2 , Screen.width+10 , Screen.height+10 );
	LightIntensity=0.5f;
	LightControl=true;
}
void  Update (){
if (DirLight.intensity>LightIntensity && LightControl)
	DirLight.intensity -=0.018f;
	if (Col.a>0 && !SevFalse && Time.time > 0.8f){
		Col.a -= Time.deltaTime/5;
		guiTexture.color=Col;
	SevTrue=true;
  }
		
  if (CamDM.EndGame)
	if (SevTrue)
		if (Col.a<0.6f){
				// At half an alpha unit per second, starting from fully clear, alpha passes the
				// 0.5 cutoff after about one second.
				Col.a += Time.deltaTime/2;
				guiTexture.color=Col;
			if (Col.a>0.5){
			    Application.LoadLevel ("MainMenu");	
			CamDM.EndGame=false;
			SevFalse=true;
	     }
	}
}
}
