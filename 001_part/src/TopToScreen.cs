/*
 * Drives a full-screen GUITexture overlay. Any touch fades it out by 0.004 alpha per frame. When
 * StartIt and EndIt are both set, it fades in by 0.001 per frame, starting 7 seconds later and
 * stopping at 0.7.
 */
using UnityEngine;

public class TopToScreen : MonoBehaviour {
	public float max;
	private Color col;
	public float timechec;
	public bool StartIt, EndIt;
	public bool TouchTrue;
	private float TimeIt;
	private float MaxTime;
	private float k;
	private float m;
	
	
	// Use this for initialization
	void Start () {
		TouchTrue = false;
		StartIt = false;
		TimeIt = 0.0f;
		MaxTime = 7.0f;
		m = 0.001f;
		EndIt=true;
		k=0;
		
		col = gameObject.guiTexture.color;
		col.a = 0.0f;
		gameObject.guiTexture.color = col;
		gameObject.guiTexture.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0) {
			TouchTrue=true;
		}
		
		if(TouchTrue){
			k = col.a;
			// Applies the alpha from before this frame's decrease, so the shown value lags col by
			// one step.
			gameObject.guiTexture.color = col;
			col.a -= 4 * m;
			if (k < 0.001f)
				TouchTrue = false;
		}
		if (EndIt && StartIt) {
			// Caps the timer at about 15 seconds; only the 7-second MaxTime check uses it.
			if (TimeIt < 15.0f) {
				TimeIt += Time.deltaTime;
			}
			if (TimeIt > MaxTime ) {
				k = col.a;
				gameObject.guiTexture.color = col;
				if(col.a < 0.7f){
					col.a += m;
				}	
			}
		}
	}
}
