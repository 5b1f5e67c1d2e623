/*
 * Each physics step, puts this object at target plus offset and aims it at target; does nothing
 * while target is null.
 */
using UnityEngine;

public class AttachCamera : MonoBehaviour {
  private Transform myTransform;
  public Transform target;
 public Vector3 offset = new Vector3 (0.0f,5.0f,-5.0f);

	void Start () {
	myTransform = transform;
 }
 void FixedUpdate () {
	if(target!=null){ 
	 myTransform.position = target.position + offset;
	 myTransform.LookAt (target.position, Vector3.up);
	 }
 }
}
