/*
 * Draws DirtTexture across the full screen on each GUI pass, using the current GUI tint with its
 * alpha set to intensity.
 */
using UnityEngine;

[System.Serializable]
public class Dirt : MonoBehaviour {
    public Texture2D DirtTexture;
    public float intensity;
    public Dirt() => intensity = 0.5f;

    public virtual void OnGUI() {
        var color = GUI.color;
        GUI.color = new Color(color.r, color.g, color.b, intensity);
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), DirtTexture);
    }

    public virtual void Main() { }
}
