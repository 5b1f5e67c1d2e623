/*
 * Makes a light flicker by ramping its intensity from its starting value down to half of it and
 * back up, at a rate picked again at each turn.
 */
using UnityEngine;

public class LightScr : MonoBehaviour {
	public Light light1;
	public float MaxI;
	public float MinI;
	public float RunI;


	public float DicI;
	public int n;
	bool max;
	bool min;

	// Use this for initialization
	void Start () {
		MaxI=light1.intensity;
		MinI=light1.intensity/2;
		RunI=light1.intensity;
		min=false;
		max=true;
		n=1;
	}
	
	// Update is called once per frame
	void Update () {


		DicI=n*Time.deltaTime;

		if(RunI>MaxI)
		{
			max=true;
			min=false;
			// Integer Random.Range excludes the upper bound, so n is 1 to 9; n=4 at 60 fps moves
			// intensity about 0.067 per frame.
			n=Random.Range(1,10);
		}
		else if(RunI<MinI)
		{
			min=true;
			max=false;
			n=Random.Range(1,10);}

		if(max)
		RunI-=DicI;
		if(min)
		RunI+=DicI;

		light1.intensity=RunI;
	

	}
}
