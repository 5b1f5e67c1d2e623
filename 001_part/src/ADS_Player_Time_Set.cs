using UnityEngine;

public class ADS_Player_Time_Set : MonoBehaviour {

	// Use this for initialization
	void Start () {
      
        // Resets the stored ad timer to zero every time this object starts, so any earlier value
        // is discarded.
        PlayerPrefs.SetFloat("ADS_Time", 0.0f);
       
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
