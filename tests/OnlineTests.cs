/*
 * Checks the online parts: the Google Play leaderboard, the Facebook login, leader list,
 * scrolling, sharing and logout, and the ad objects. Facebook and Leaders build the menu, score
 * table and Facebook objects and log in through the button; tests then click drawn GUI items with
 * ClickGui and read the FB, GPGSUnityPlugin and PlayHavenManager state.
 */
using UnityEngine;
using Xunit;

public class OnlineTests : Scene {
	[Fact]
	public void LeaderboardSubmitsTheMenuTotalWhenOnline () {
		PlayerPrefs.SetInt("score3", 25);
		Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
		MenuCamera();
		GameObject board = Make("Leaderboard", "Untagged", typeof(Call_Leaderboard));
		Run(1);
		// Once online, a single frame turns on the debug log, starts, connects and signs in.
		Assert.True(GPGSUnityPlugin.debugLog && GPGSUnityPlugin.started && GPGSUnityPlugin.connected && GPGSUnityPlugin.signedIn);
		board.SendMessage("OnMouseDown");
		// The menu total, here score3's 25, is submitted under the leaderboard key.
		Assert.Equal(25, GPGSUnityPlugin.shown["LEADERBOARD_ID"]);
	}

	[Fact]
	public void LeaderboardOfflineShowsWithoutSubmitting () {
		PlayerPrefs.SetInt("score3", 25);
		MenuCamera();
		GameObject board = Make("Leaderboard", "Untagged", typeof(Call_Leaderboard));
		Run(1);
		board.SendMessage("OnMouseDown");
		Assert.Empty(GPGSUnityPlugin.shown);
	}

	Facebook_Connect fb;
	GameObject table, call;

	/// <summary>
	/// The menu with a score of 40, the score table, the Facebook object and its button, and two
	/// other players who already have scores.
	/// </summary>
	void Facebook () {
		PlayerPrefs.SetInt("score1", 40);
		MenuCamera();
		table = Make("Table", "scoretable");
		fb = Add<Facebook_Connect>("Facebook", "facebook");
		call = Make("Call", "Untagged", typeof(Call_Facebook));
		// Two players with scores above and below the 40 the user will post, to check the ranking.
		FB.players.Add(new FB.Player { id = "11", name = "Ann", score = 90 });
		FB.players.Add(new FB.Player { id = "12", name = "Bob", score = 10 });
		Run(1);
	}

	/// <summary>
	/// Logs in through the Facebook button, then opens the leader list.
	/// </summary>
	void Leaders () {
		Facebook();
		call.SendMessage("OnMouseDown");
		Run(1);
		ClickGui("Leaderboard");
		Run(1);
	}

	[Fact]
	public void FacebookLogsInPostsTheScoreAndListsTheLeaders () {
		Screen.width = 1920;
		Screen.height = 1200;
		Leaders();
		Assert.True(FB.IsLoggedIn);
		// The user's own entry now carries the menu total.
		Assert.Equal(40, FB.players.Find(p => p.id == FB.UserId).score);
		Assert.False(table.activeSelf);
		// Rows are ranked by score, 90, 40, 10, with the user's entry named Player, followed by
		// the Score button.
		Assert.Equal(new[] { "1.", "Ann", "90", "2.", "Player", "40", "3.", "Bob", "10", "Score" }, GUI.drawn.FindAll(d => d.text != null).ConvertAll(d => d.text));
		// On 1920x1200 the first name row sits at (270,285); ClickGui turns such a rect into a
		// mouse point, e.g. (570, 1200 - 285 - 45 = 870).
		Assert.Equal(new Rect(270, 285, 600, 90), GUI.drawn.Find(d => d.text == "Ann").rect);
		Assert.Equal(3, GUI.drawn.FindAll(d => d.texture is Texture2D).Count);
		ClickGui("Score");
		Assert.True(table.activeSelf);
		Assert.False(fb.show_facebook_leaders);
		fb.Facebook_GetIn();
		Run(1);
		FB.IsLoggedIn = false;
		ClickGui("Leaderboard");
		Assert.True(fb.show_facebook_leaders);
		// Logged out, the list is flagged as shown but no entries are drawn.
		Assert.DoesNotContain(GUI.drawn, d => d.text == "Ann");
	}

	[Fact]
	public void FacebookLeaderListScrollsWithinItsLimits () {
		Leaders();
		Assert.Equal(20, fb.leader_scrolling_factor);
		Touch(500, 400);
		Run(1);
		Touch(500, 300, TouchPhase.Moved);
		Run(1);
		// Moving the touch from y 400 to 300 raises the factor by 100, from 20 to 120.
		Assert.Equal(120, fb.leader_scrolling_factor);
		// A move at x 20 leaves the factor alone.
		Touch(20, 650, TouchPhase.Moved);
		Run(1);
		Assert.Equal(120, fb.leader_scrolling_factor);
		Touch(500, 650);
		Run(1);
		Touch(500, 130, TouchPhase.Moved);
		Run(1);
		// A 520 pixel move would reach 640, but the factor stops at 273; the move back by 560
		// stops at the lower limit of 20.
		Assert.Equal(273, fb.leader_scrolling_factor);
		Touch(500, 690, TouchPhase.Moved);
		Run(1);
		Assert.Equal(20, fb.leader_scrolling_factor);
	}

	[Fact]
	public void FacebookSharesUploadsAScreenshotAndLogsOutOnQuit () {
		Facebook();
		call.SendMessage("OnMouseDown");
		Run(1);
		ClickGui("Share");
		// Sharing posts one feed with the FeedLink, shows the table again and hides the buttons.
		Assert.Equal(new[] { fb.FeedLink }, FB.feeds);
		Assert.True(table.activeSelf);
		Assert.False(fb.show_buttoms);
		fb.Facebook_TakeScreenShot();
		// The screenshot is taken on the next frame, so no photo exists until Run.
		Assert.Empty(FB.photos);
		Run(1);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.game", FB.photos[0].fields["message"]);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, ((byte[])FB.photos[0].fields["image"])[0..4]);
		// Quit broadcasts OnApplicationQuit, which logs the user out.
		Application.Quit();
		Assert.False(FB.IsLoggedIn);
	}

	[Fact]
	public void FacebookWhenLoggedInShowsTheButtonsAndIgnoresClicksWhileShown () {
		Facebook();
		FB.IsLoggedIn = true;
		call.SendMessage("OnMouseDown");
		Assert.True(fb.show_buttoms);
		// The click posts the total into the user's entry, the third in the list.
		Assert.Equal(40, FB.players[2].score);
		FB.players[2].score = 0;
		// While the buttons are shown a click posts nothing again.
		call.SendMessage("OnMouseDown");
		Assert.Equal(0, FB.players[2].score);
		Application.LoadLevel("Level3");
		Run(1);
		// The Facebook object survives the level load, while the table is dropped.
		Assert.True(fb);
		Assert.False(table);
	}

	[Fact]
	public void AdsKeepOneObjectAndRequestContentPeriodically () {
		PlayerPrefs.SetFloat("ADS_Time", 5);
		GameObject first = Make("ADS", "ADS", typeof(AdsNonDublicate), typeof(ADS_Player_Time_Set));
		GameObject second = Make("ADS", "ADS", typeof(AdsNonDublicate));
		// The duplicate ADS object is removed and ADS_Time goes back to 0.
		Run(1);
		Assert.True(first);
		Assert.False(second);
		Assert.Equal(0, PlayerPrefs.GetFloat("ADS_Time"));
		// At about 59 s no ad is requested; by about 61 s one pause_menu request is made.
		Run(59, 1);
		Assert.Empty(PlayHavenManager.instance.requests);
		Run(2, 1);
		Assert.Equal(new[] { "pause_menu" }, PlayHavenManager.instance.requests);
		// No second request by about 239 s, then another by about 241 s.
		Run(178, 1);
		Assert.Single(PlayHavenManager.instance.requests);
		Run(2, 1);
		Assert.Equal(new[] { "pause_menu", "pause_menu" }, PlayHavenManager.instance.requests);
	}
}
