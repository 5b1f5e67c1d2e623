using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.MiniJSON;
using UnityEngine;

/// <summary>
/// Persists across scenes: it starts the SDK, posts the menu's total score after login, draws the
/// share and leaderboard buttons on a 1280x800 layout, and fetches each leader's picture one
/// request at a time.
/// </summary>
public class Facebook_Connect : MonoBehaviour
{
    // the last response to be received from Facebook
    private String lastResponse = string.Empty;
    // the path of the last api query
    public string ApiQuery = string.Empty;
    // a property which lets the user determine to whom the story should be sent
    public string FeedToId = string.Empty;
    // a property which lets the user determine the web link for the feed dialog
    public string FeedLink = "https://www.facebook.com/appcenter/example-game?preview=1&locale=en_US";
    // a property which lets the user determine a name for the feed dialog link
    public string FeedLinkName = "The Lost Temple";
    // a property which lets the user determine the feed dialog link caption
    public string FeedLinkCaption = "Try Your Mind !";
    // a property which lets the user determine the feed dialog link description
    public string FeedLinkDescription = "This interesting  puzzle game will keep you challenged for a long time !";
    // a property which lets the user determine an icon url to be displayed in the feed dialog
    public string FeedPicture = "studio.example/images/game_icon.png";
    // a property which lets the user determine source url to a media file to be displayed in the feed dialog
    public string FeedMediaSource = string.Empty;
    // a property which lets the user determine a name to be displayed in the feed dialog next to the link
    public string FeedActionName = string.Empty;
    // a property which lets the user determine a link to be used when the user clicks on the feed dialog link name
    public string FeedActionLink = string.Empty;
    // a property which lets the user determine a partner defined string for tracking reference
    public string FeedReference = string.Empty;
    // a flag which tells the user if he should include the custom properties in the feed dialog
    public bool IncludeFeedProperties = false;
    // dictionary that contains custom properties to be used on feed dialog
    private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();
    // a flag to tell the system if to show Facebook leaders
    public bool show_facebook_leaders=false;
    // variables to save  mouse and touchscreen current Scrolling position
    private Vector2 touch_start_position;
    // a varible to save the current scroling factor 
    public float leader_scrolling_factor =0;
    // varibles to save min and max of the scrolling list
    private float max_scrol=0;
    private float min_scrol=0;
    // textures to display Facebook leaders
    public Texture button_bachground;
    public Texture leader_bachground;
    // styles to display Facebook leaders
    public GUIStyle button_style;
    public GUIStyle leaders_style;
    public GUIStyle score_style;
    // a flag to know if buttons will be displayed
    public bool show_buttoms = false;
    // object that contains the score table 
    private GameObject score_table;
    // a flag to know if the system initialize it self
    private bool isInit = false;
    // a variable with the screen shot string
    private string screenshot_name="https://play.google.com/store/apps/details?id=com.example.game";
    // a texture to save the image recived from Facebook
    Texture2D lastResponseTexture;
    // counter to know how many recived images from Facebook
    int picture_counter=0;
    // a list of leader players
    private List<Facebook_User> playes;
    // a flag to know if the last question is about the leaders or not
    private bool get_all_players;

    // very important function that operates the system
    void Start()
    {   // resting the scrolling limits
        max_scrol = 0;
        min_scrol = 0;
        // reset the touch screen position
        touch_start_position = new Vector2();
        // resting the scroll factor
        leader_scrolling_factor = 0;
        // making sure the data stay the same when load a new level
        DontDestroyOnLoad(this.gameObject);
        // initilaize the leader players list
        playes = new List<Facebook_User>();
        // resting the screenshot counter
        picture_counter = 0;
        // a flag to know if buttons will be displayed
        show_buttoms = false;
   
        // initilaize the system
        CallFBInit();
        // find the object that contains the score table
        score_table = GameObject.FindGameObjectWithTag("scoretable");
    }

    // very important function that operates the system
    void Update(){ 
        // check to see if Facebook_Connect is Initialized 
        if(!isInit)
        {// initialize   Facebook_Connect
            // FB.Init is requested again every frame until OnInitComplete sets isInit, so it can
            // be issued several times before the first callback arrives.
            CallFBInit();      
        }
        // check to see if the leader list has to be displayed 
        else if (show_facebook_leaders)
        {
            // apply the scroling functions to the leader list
            LeaderScrolling();
        }
    }
    
    void OnGUI()
    {   // automatic resize the buttons according to the screen resoiution
        // All rects below are in 1280x800 units and scaled to the real screen; on 1920x1200 the
        // ratio is 1.5, so a button at x=360 is drawn at x=540.
        AutoResize(1280, 800);
        // check to see if the buttons has to be displayed
        if (show_buttoms)
        {   // display the texture behind the button
            GUI.DrawTexture(new Rect(260, 220, 600, 100), button_bachground);
            // check to see if the share buttons has been pressed 
            if (GUI.Button(new Rect(360, 220, 400, 100), "Share", button_style))
            {
                // The score table comes back at once, without waiting for the feed dialog's
                // callback.
                CallFBFeed(); 
                // show the score table 
                ShowScoreTabels();
            }
            // display the texture behind the button
            GUI.DrawTexture(new Rect(260, 360, 600, 100), button_bachground);
            // check to see if the leaderboard buttons has been pressed 
            if (GUI.Button(new Rect(360, 360, 400, 100), "Leaderboard", button_style))
            {   // get the leader list string
                // The path holds the app id, which is what makes CallFBAPI_GET treat the reply as
                // the leader list.
                string premision = string.Format("/{0}/scores", FB.AppId.ToString());
                // make a get request to get the players list from Facebook
                CallFBAPI_GET(premision);
                // show facebook leaders 
                show_facebook_leaders = true;
                // hide the buttons 
                show_buttoms = false;
            }
            // The Score button is drawn both here and under the leader list, so the table can be
            // reached from either view.
            GUI.DrawTexture(new Rect(420, 535, 240, 80), button_bachground);
            if (GUI.Button(new Rect(440, 550, 200, 50), "Score", button_style))
            {   // show the score table 
                ShowScoreTabels();
            }
        }
        // check to see if the leader should be displayed 
        if (show_facebook_leaders)
        {   // display the list  of leaders 
            Show_Leaders();
            GUI.DrawTexture(new Rect(420, 535, 240, 80), button_bachground);
            if (GUI.Button(new Rect(440, 550, 200, 50), "Score", button_style))
            {   // show the score table 
                ShowScoreTabels();
            }
        }
    }
  
     // initialization of Facebook_Connect
    void CallFBInit()
    {
        FB.Init(OnInitComplete, OnHideUnity, null);
    } 
    
    // delgate that is called after the return of the Facebook_Connect initialization function
    void OnInitComplete()
    {
        // write to console log that the initialization has finished 
        Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
        // save the current Facebook_Connect initialization value 
        isInit = true;
    }

    // delegate that is called after the return of  the Facebook_Connect hide unity function
    void OnHideUnity(bool isGameShown)
    {
        // write to console log that the hide unity has finished 
        Debug.Log("Is game showing? " + isGameShown);
    }

    // make a login request 
    void CallFBLogin()
    {
        // Both permissions are asked for in one login; the score post in LoginCallback runs only
        // after it succeeds.
        FB.Login("email,publish_actions", LoginCallback);
    }
    
    // delgate that is called after the return of the login  function
    void LoginCallback(FBResult result)
    {   // checking the return value 
        // A null error with no session is treated as the player cancelling, not as a failure.
        if (result.Error != null){
            // save the return value
            lastResponse = "Error Response:\n" + result.Error; 
        }else if (!FB.IsLoggedIn){
            // save the return value
            lastResponse = "Login cancelled by Player";
        }else{
            // get the current score in the game
            MenuSCR _menu = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuSCR>();
            // The score is posted only when the main camera carries a MenuSCR; the buttons are
            // shown either way.
            if (_menu != null)
            {   // update the score  on Facebook
                Facebook_UpdateScore(_menu.total_score);
            }
            // display the buttons 
            ShowButtons();
        }
    }

    // make a logout request
    void CallFBLogout()
    {
        FB.Logout();
    }

    // make  a feed request
    void CallFBFeed()
    {   // a dictionary to save the feed variables that will be used in the feed 
        // Stays null unless IncludeFeedProperties is set, so the custom properties are sent only
        // on request.
        Dictionary<string, string[]> feedProperties = null;
        // check to see if the  feed properties exist 
        if (IncludeFeedProperties)
        {   // save the feed properties
            feedProperties = FeedProperties;
        }
        // call for the feed function of Facebook api
        FB.Feed(
            toId: FeedToId,
            link: FeedLink,
            linkName: FeedLinkName,
            linkCaption: FeedLinkCaption,
            linkDescription: FeedLinkDescription,
            picture: FeedPicture,
            mediaSource: FeedMediaSource,
            actionName: FeedActionName,
            actionLink: FeedActionLink,
            reference: FeedReference,
            properties: feedProperties,
            callback: Callback
        );
    }
    
    // make a get request
    void CallFBAPI_GET(string premision)
    {   // save the query path
        ApiQuery = premision;
        // check to see if the query asks for the leader list of this app
        if (premision.Contains(FB.AppId.ToString()))
        { 
            get_all_players = true;
        }
        FB.API(ApiQuery, Facebook.HttpMethod.GET, Callback);
    }
    // make a post request
    void CallFBAPI_POST(string premision)
    {   // save the query path
        ApiQuery = premision;
        FB.API(ApiQuery, Facebook.HttpMethod.POST, Callback);
    }
    // make a post request with data
    void CallFBAPI_POST(string premision, Dictionary<string, string> data)
    {   // save the query path
        ApiQuery = premision;
        FB.API(ApiQuery, Facebook.HttpMethod.POST, Callback, data);
    }
    // delegate that is called after the return of  function
    void Callback(FBResult result)
    {   // resting a new texture 
        lastResponseTexture = null;
        // checking the return value 
        if (result.Error != null){
            // save the return value
            lastResponse = "Error Response:\n" + result.Error;
        }else if(!ApiQuery.Contains("/picture")){
            // save the return value
            lastResponse = "Success  Response:\n" + result.Text;
        }else{    
            // save the recived texture
            lastResponseTexture = result.Texture;
            // save the return value
            lastResponse = "Success With Response:\n";
            // save the  player icon texture
            playes[picture_counter].ICON =result.Texture;
            // check to see if there are more player textures to download 
            if (picture_counter < playes.Count-1)
            {   // increase the icon image counter 
                picture_counter++;
                // get the next icon image of the next player 
                GetUserImages(playes[picture_counter].ID);
            }
        }

        // check to see if the reqeust is for leader query
        if (get_all_players)
        {   // reset the query variable 
            // The flag is cleared before parsing, so only this reply is read as the leader list.
            get_all_players = false;
            // clear players list
            playes.Clear();
            // resting the  collecting  counter 
            picture_counter = 0;
            // get the player data in JSON format
            var dict = Json.Deserialize(result.Text) as Dictionary<string, object>;
            // check to see if data list exist
            if (dict != null && dict.ContainsKey("data"))
            {   // get the data list in Json format
                var data = dict["data"];
                // convert the data list to an object list 
                List<object> player_list = (List<object>)data;
                // Ranks start at 1 and follow the order of the "data" array, which is not sorted
                // here.
                int i = 1;
                //count the players 
                foreach (object singlePlayer in player_list)
                {   // convert the object player to dictionary player 
                    // Each entry must hold "score" and a "user" with "name" and "id"; a missing
                    // key throws KeyNotFoundException and a non-numeric score throws
                    // FormatException.
                    Dictionary<string, object> player_dic = (Dictionary<string, object>)singlePlayer;
                    // convert the player data dictionary to a dictionary 
                    Dictionary<string, object> player_dic_data = (Dictionary<string, object>)player_dic["user"];
                    // access to the player score 
                    var dynamic_score = player_dic["score"];
                    // acccess to the player name
                    var dynamic_name = player_dic_data["name"];
                    // acccess to the player id
                    var dynamic_id = player_dic_data["id"];
                    // conver the dynamic score to int
                    int score = System.Convert.ToInt32(dynamic_score.ToString());
                    // convert the dynamic player name to string
                    string name = dynamic_name.ToString();
                    // convert the dynamic player id to string
                    string id = dynamic_id.ToString();
                    // create a new Facebook player 
                    Facebook_User player = new Facebook_User(id, i, name, score);
                    // increaser the counter 
                    i++;
                    // save the score list 
                    playes.Add(player);
                }
                // check to see if their are players 
                if (playes.Count > 0)
                {
                    // show the facebook leaders
                    show_facebook_leaders = true;
                    // start downloading the player icons
                    GetUserImages(playes[0].ID);
                }
            }  
        }  
    }
    // function to make a screen shot
    private IEnumerator TakeScreenshot() {
        // ReadPixels must run after the frame has rendered, or it captures an incomplete image.
        yield return new WaitForEndOfFrame();
        // get the  screen height and width
        var width = Screen.width;
        var height = Screen.height;
        // make anew texture 2d that conatins the screen size 
        var tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // Read screen contents into the texture
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        // apply and encode the screen shot 
        byte[] screenshot = tex.EncodeToPNG();
        // free the texture once it is encoded
        Destroy(tex);
        // make a new form 
        var wwwForm = new WWWForm();
        // save the screen shot to the new form 
        wwwForm.AddBinaryData("image", screenshot, "InteractiveConsole.png");
        // save the screen shot name 
        wwwForm.AddField("message", screenshot_name);
        // send a  upload  request using post and the form contains the screen shot
        FB.API("me/photos", Facebook.HttpMethod.POST, Callback, wwwForm); 
    }

    //this fuction is calling when we press connect button
    public void Facebook_GetIn()
    {
        // check to see if the player is login 
        if (!FB.IsLoggedIn){
            // call for a login request 
            CallFBLogin();
        }
        else{
            // show the  Facebook  buttons
            ShowButtons();
            // get the current score in the game
            MenuSCR _menu = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<MenuSCR>();
            if (_menu != null)
            {   // update the score  on Facebook
                Facebook_UpdateScore(_menu.total_score );  
            }
        }
    }

    // this fuction is calling when we want to make a screen shot
    public void Facebook_TakeScreenShot()
    {   // activate the screenshot function in this class
        // Started by name, so the string must match the coroutine's method name exactly.
        StartCoroutine("TakeScreenshot");
    }
    // this function will update the score on Faceboook
    public void Facebook_UpdateScore(int score)
    {   // path to save the score  (APIquery)
        // The score goes to the signed-in player's own scores, sent as a string parameter.
        string query_path = "/me/scores";
        // make a new   dictionary that contains the user score 
        Dictionary<string, string> paramater = new Dictionary<string, string>();
        // save the score in the dictionary 
        paramater.Add("score", score.ToString());
        // call the post request 
        CallFBAPI_POST(query_path, paramater);
    }
   
    // this function will download player icon
    private void GetUserImages(string id_string){
        // satisfy Api quary path contains user id
        string premision = string.Format("/{0}/picture",id_string);
        // get the image from Facebook
        CallFBAPI_GET(premision);
    }

    // auto resize the buttons in the screen 
    public static void AutoResize(int screenWidth, int screenHeight)
    {
        // Width and height scale separately, so on a screen with another aspect ratio the layout
        // stretches.
        Vector2 resizeRatio = new Vector2((float)Screen.width / screenWidth, (float)Screen.height / screenHeight);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(resizeRatio.x, resizeRatio.y, 1)); // set the gui matrix
    }

    // show facebook buttons 
    private void ShowButtons(){
        // get the object of the score table 
        score_table = GameObject.FindGameObjectWithTag("scoretable");
        // disable the object of the table 
        score_table.SetActive(false);
        // show the facebook buttons 
        show_buttoms = true;
        // reset the touch screen position
        touch_start_position = new Vector2();
    }
    // show the score table 
    public void ShowScoreTabels(){
        // enable the object of the table 
        score_table.SetActive(true);
        // hide the facebook buttons 
        show_buttoms = false;
        // hide the facebook leaders
        show_facebook_leaders = false;
    }

    // show the facebook leaders 
    void Show_Leaders()
    {
        // counter 
        int name_number = 0;
        // making a new group so the  switch between each player 
        GUI.BeginGroup(new Rect(70, 150, 950, 400));
        // set the scrolling limits of the list
        max_scrol = 91 * playes.Count;
        // Rows are 90 units apart but the limit uses 91 per player; with 5 players the list
        // scrolls from 20 to 455.
        min_scrol = 20;
        // draw all accounts 
        foreach (Facebook_User single_player in playes)
        {
            // draw the player background
            GUI.DrawTexture(new Rect(30, 50 + name_number * 90 - leader_scrolling_factor, Screen.width - 100, 80), leader_bachground);
            // display the player order in the list
            GUI.Label(new Rect(50, 60 + name_number * 90 - leader_scrolling_factor, 60, 60), single_player.NUMBER.ToString() + ".", leaders_style);
            // display the player name
            GUI.Label(new Rect(110, 60 + name_number * 90 - leader_scrolling_factor, 400, 60), single_player.NAME, leaders_style);
            // display the player score 
            GUI.Label(new Rect(600, 60 + name_number * 90 - leader_scrolling_factor, 200, 60), single_player.SCORE.ToString(), score_style);
            // draw the player icon 
            if (single_player.ICON != null)
            GUI.DrawTexture(new Rect(800, 50 + name_number * 90 - leader_scrolling_factor, 80, 80), (Texture)single_player.ICON);
            // Each row is offset by its index times 90, minus the scroll factor; the icon is
            // drawn once its picture arrives.
            name_number++;
        }
        // end the  player acount drawing 
        GUI.EndGroup();
    }
  
    // contains the feature of the scrollable leader list
    void LeaderScrolling()
    {
        var total_distance = 0f;
        // check to see if there is a toch
        if (Input.touchCount == 1)
        {   // check to see if the touch is in the allowed region 
            // Touch bounds are raw screen pixels with the origin at bottom left, not the scaled
            // 1280x800 layout.
            if (Input.GetTouch(0).position.x > 40 && Input.GetTouch(0).position.x < 1050 && Input.GetTouch(0).position.y > 120 && Input.GetTouch(0).position.y < 700)
            {   // check to see if toch point is start 
                // On a new touch the start point is reset, so the first frame moves nothing.
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {   // save the begin touch position 
                    touch_start_position = Input.GetTouch(0).position;
                }
                // calculate the moved distance 
                total_distance = touch_start_position.y - Input.GetTouch(0).position.y;
                // save the last moved point as start point 
                touch_start_position = Input.GetTouch(0).position;
                // save the total moved length
                leader_scrolling_factor += total_distance;
            } 
        }
        // limit the maximum scrolling in the list
        if (max_scrol < leader_scrolling_factor)
        {
            // The limits come from Show_Leaders, so they stay 0 until the list has been drawn
            // once.
            leader_scrolling_factor = max_scrol;
        }
        else if (min_scrol > leader_scrolling_factor) {
            leader_scrolling_factor = min_scrol;
        }
    }
   
    // log out from Facebook 
    private void OnApplicationQuit()
    {
        // Logs out on quit, so the next launch begins without a session.
        CallFBLogout();
    }
}
