/*
 * Mute toggle: each click flips global AudioListener volume between 0 and 1; hovering swaps
 * materials.
 */
using UnityEngine;

public class sound_btn: MonoBehaviour {

	public Material out_btn;
	public Material over_btn;
	public GameObject btn;
	
	/// <summary>
	/// True while muted; a serialized public value sets the starting state.
	/// </summary>
	public bool vol_set;
	
	// Use this for initialization
	void Start () {
		
		
	
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
	}
	void OnMouseDown()
{
		
		if(!vol_set)
		{
			AudioListener.volume = 0;
			vol_set = true;
		}
		
		else if(vol_set)
		{
			AudioListener.volume = 1;
			vol_set = false;
		}
		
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
