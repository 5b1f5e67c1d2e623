/*
 * Covers the whole screen with blankTexture on each GUI pass, tinted by red, green and blue at
 * alpha intensity.
 */
using UnityEngine;

[System.Serializable]
public class Blur : MonoBehaviour {
    public Texture2D blankTexture;
    public float intensity;
    public float red;
    public float green;
    public float blue;

    public Blur() {
        intensity = 0.5f;
        // Green and blue stay 0 by default, which gives a half-red tint at half opacity.
        red = 0.5f;
    }

    public virtual void OnGUI() {
        GUI.color = new Color(red, green, blue, intensity);
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), blankTexture);
    }

    public virtual void Main() { }
}
