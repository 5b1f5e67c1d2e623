using UnityEngine;

/// <summary>
/// A leader row: id, name, score and the 1-based rank are fixed when it is built; only the icon is
/// set later, once its picture arrives.
/// </summary>
public class Facebook_User
{
    // save the player id
    private string id;
    // save the player name
    private string name;
    // save the player score
    private int score;
    // save the player order in the list
    private int number;
    // save the player icon
    private Texture2D icon;

    public Facebook_User(string ID, int Number,string Name,int Score)
    {
        id = ID;
        name = Name;
        score = Score;
        number = Number;
    }
    public string ID { get { return id; } }
    public string NAME { get { return name; } }
    public int SCORE { get { return score; } }
    public int NUMBER { get { return number; } }
    public Texture2D ICON { get { return icon; } set { icon = value; } }
}
