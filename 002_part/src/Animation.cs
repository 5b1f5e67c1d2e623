/*
 * Each frame, sets every animation state on this object to AnimSpeed, then plays the clip named
 * OldMovie.
 */
using UnityEngine;

[System.Serializable]
public class Animation : MonoBehaviour {
    public virtual void Start() { }

    public virtual void Update() {
        foreach (AnimationState anim in gameObject.animation) anim.speed = AnimSpeed;
        gameObject.animation.Play("OldMovie");
    }

    public int AnimSpeed;

    public Animation() => AnimSpeed = 3;
    public virtual void Main() { }
}
