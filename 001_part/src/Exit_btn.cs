using UnityEngine;

public class Exit_btn : MonoBehaviour {

	// Use this for initialization
    public Material out_btn, over_btn;
    public GameObject btn;
	void Start ()
	{
	    
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnMouseDown()
    {
        // Application.Quit has no effect in the editor or web player.
        Application.Quit();
    }
    void OnMouseOver()
    {
        // The highlight is applied to the btn object, which may differ from the collider receiving
        // the mouse events.
        btn.transform.renderer.material = over_btn;
    }
    void OnMouseExit()
    {
        btn.transform.renderer.material = out_btn;
    }
}
