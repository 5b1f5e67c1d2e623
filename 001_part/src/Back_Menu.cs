/*
 * Clicking this object's collider loads the MainMenu scene.
 */
using UnityEngine;

public class Back_Menu : MonoBehaviour {
	public Back_Menu(){}
	void  Start (){}
	void  Update (){}
	void OnMouseDown (){
	Application.LoadLevel("MainMenu");
	}
}
