using UnityEngine;

public class TouchScin : MonoBehaviour {
	/* Touch Scin of first play scene */
	
	public float max;
	Color col;
	public float m;
	public float k;
	public float timechec;
	/**
	 * Bool value to check whether firsttime
	 * user is starting app or not
	 */
	private bool IfItFirstTime;

	// Use this for initialization
	void Start () {
		/* If user had already once play,
		 * then destroy the game object
		 */ 
		if (PlayerPrefs.GetInt("touch") == 3) {
			IfItFirstTime = false;
			// Destroy takes effect at the end of the frame, so the setup below still runs.
			Destroy (this.gameObject);
		} else {
			IfItFirstTime = true;
		}

		/**
		 * Time check, and other variables
		 */
		timechec = 0.0f;
		m = 0.01f;

		/**
		 * sizes the touch icon gui to two thirds
		 * of the screen size
		 */
		col = this.gameObject.guiTexture.color;
		col.a = 0.0f;
		// On a 900x600 screen the inset is (-300, -240, 600, 400).
		this.gameObject.guiTexture.pixelInset = new Rect (-Screen.width / 3, -Screen.height / 2.5f, 2 * Screen.width / 3, 2f * Screen.height / 3f);
	}

	void Update () {
		/* Check whether if this is a first time
		 * user is playing or not
		 */
		if (IfItFirstTime == true) {
			/* Increase time up to 10 seconds */
			if (timechec < 10) {
				timechec += Time.deltaTime;
			}


			/* IS time between 0.4f ot 2 seconds */
			if (timechec > 0.4f && timechec < 2f) {
				/* Check whether the alpha value is less than 0.6f or 60% */
				if (k <= 0.6f) {
					// k holds the alpha already shown, so the fade stops once that value passes
					// 0.6.
					k = col.a;
					this.gameObject.guiTexture.color = col;
					// Alpha rises by 0.015 per frame, and the texture only shows the new value on
					// the next frame.
					col.a += 1.5f * m;
				}
				/** Time range between 2 and 3.5 */
			} else if (timechec >= 2f && timechec < 3.5f) {
				/* Remember that the touch scin has been shown */
				PlayerPrefs.SetInt ("touch", 3);
			}
		}

		/* IF user touches the sceen then
		 * mark touch scin as shown and reset its alpha
		 */
		if (Input.touchCount > 0) {
			PlayerPrefs.SetInt ("touch", 3);
			k = col.a;
			this.gameObject.guiTexture.color = col;
			col.a = 0.0f;
			IfItFirstTime = false; 
		}

	}
}
