/*
 * Keeps only the first object tagged "ADS" in the returned array, destroying the rest, and from 60
 * seconds on requests "pause_menu" content every 180 seconds.
 */
using UnityEngine;

public class AdsNonDublicate : MonoBehaviour {
    public GameObject ADS;
    public GameObject[] duble;
	// Use this for initialization
	void Start ()
	{
        InvokeRepeating("AdsReport",60, 3*60);
	    duble = GameObject.FindGameObjectsWithTag("ADS");
        if (duble.Length>0)
	    {
	        for (int i = 1; i<duble.Length; i++)
	        {
                Destroy(duble[i].gameObject);
	        }
	    }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void AdsReport()
    {
        PlayHavenManager.instance.ContentRequest("pause_menu");
        
    }
}
