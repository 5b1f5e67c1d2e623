/*
 * Fades a full-screen GUI texture by lowering its alpha 0.2 per second. Once alpha is below 0.47
 * it stores MMSev=3, and later frames see that value, hide the texture at once and set SevOver on
 * the menu.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	
	public float max;
	
	Color col;
	public GameObject Camera1;
	
	public MenuSCR menu;
	
	public float m;

	
	void Start () {
		menu=(MenuSCR)Camera.main.GetComponent("MenuSCR");
		
		col=gameObject.guiTexture.color;

		// The inset is 10 pixels larger than the screen and centred, so the overlay covers every
		// edge.
		gameObject.guiTexture.pixelInset = new Rect(-(Screen.width+10)/2,-(Screen.height+10)/2,
		                                            Screen.width+10, Screen.height+10 );
	}
	
	// Update is called once per frame
	void Update () {
		if(PlayerPrefs.GetInt("MMSev")==3)
		{
			menu.SevOver=true;
			col.a=0f;
			gameObject.guiTexture.color=col;
		}
		m=col.a;
		
		if(col.a>0f){
			
			col.a-=Time.deltaTime/5;
			gameObject.guiTexture.color=col;
		}
		if(col.a < 0.47f){
			PlayerPrefs.SetInt("MMSev",3);
			
			
		}
	}
}
