/*
 * Back-to-menu button: clicking hides the score display, plays the camera animation in reverse,
 * and shows the Facebook score tables; hovering swaps materials.
 */
using UnityEngine;

public class menu_btn : MonoBehaviour {

	public Material out_btn;
	public Material over_btn;
	public GameObject btn;
	
	public ScoreShow sc;
	
	// Use this for initialization
	void Start () {
	
		sc = GameObject.Find("Score").GetComponent<ScoreShow>();
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		
	}
	void OnMouseDown()
{
		
		sc.Score = false;
		Camera.main.animation["Camera_anim"].speed = -1f;
		// Reverse play starts from the clip's end so it runs back through the whole clip.
		Camera.main.animation["Camera_anim"].time = Camera.main.animation["Camera_anim"].length;
		Camera.main.animation.Play();
		
		Facebook_Connect fb = (Facebook_Connect)GameObject.FindGameObjectWithTag("facebook").GetComponent<Facebook_Connect>();
			fb.ShowScoreTabels();
		
}

void OnMouseOver()
{
	btn.renderer.material = over_btn;
}

void OnMouseExit()
{
	btn.renderer.material = out_btn;
}


}
