using UnityEngine;

public class Call_Facebook : MonoBehaviour
{
	private Facebook_Connect fb;

	// Use this for initialization
	void Start()
	{

	}
    
	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Login starts only when the Facebook object shows neither its buttons nor its leaders panel.
	/// </summary>
	void OnMouseDown()
	{
		fb = GameObject.FindGameObjectWithTag("facebook").GetComponent<Facebook_Connect>();
		if (fb != null)
		{
			if (!fb.show_buttoms && !fb.show_facebook_leaders)
			{
				fb.Facebook_GetIn();
			}
			else
			{
				return;
			}
		}
		else
		{
			return;
		}
	}

}
