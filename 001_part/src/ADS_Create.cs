using UnityEngine;

/// <summary>
/// Empty component; its callbacks do nothing.
/// </summary>
public class ADS_Create : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
    void Update()
    {
      
    }
}
