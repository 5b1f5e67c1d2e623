/*
 * Unity component whose Awake, Start and Update methods do nothing.
 */
using UnityEngine;

public class DoDes : MonoBehaviour {

    
    void Awake()
    {
        
    }
	void Start () {
       
	}
	
	
	void Update () {
      
	}
}
