/*
 * Checks the main menu: the total and chapter names read from prefs, the cover fade, the chapter
 * pages, the level boxes, the score view with its online posts, and the sound, exit, reload and
 * back buttons. Menu builds the camera with MenuSCR, a ScoreShow with three columns of 15 rows,
 * the page buttons and three boxes whose lids carry Clilc_level; tests click objects by sending
 * OnMouseDown.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene {
	GameObject camera, total;
	MenuSCR menu;
	ScoreShow score;
	Clilc_level[] boxes = new Clilc_level[3];

	/// <summary>
	/// The MainMenu scene: the camera with the menu, the total, the chapter name, the score table
	/// with its rows, the page buttons and the first three level boxes.
	/// </summary>
	void Menu () {
		menu = MenuCamera();
		camera = menu.gameObject;
		// Gives the camera clip a known length, which the reverse play in the score test starts
		// from.
		camera.animation["Camera_anim"].length = 2;
		total = GameObject.Find("Total");
		score = Add<ScoreShow>("Score");
		score.MainCamer = camera;
		score.levels = Rows();
		score.MinSc = Rows();
		score.CurSc = Rows();
		Make("next_level", "Untagged", typeof(next_level));
		Make("back_level", "Untagged", typeof(back_level));
		for (int i = 0; i < 3; i++) {
			// Each box owns the animation, and its lid child carries the tag, material, sound and
			// click handler.
			GameObject box = Make("Box", "Untagged", typeof(UnityEngine.Animation));
			GameObject lid = Make("Lid", "L_close", typeof(Renderer), typeof(AudioSource));
			lid.transform.parent = box.transform;
			boxes[i] = lid.AddComponent<Clilc_level>();
			// Boxes are numbered 1 to 3 within the current page.
			boxes[i].level_num = i + 1;
			boxes[i].mat_open = new Material();
			boxes[i].mat_close = new Material();
		}
	}

	/// <summary>
	/// 15 text rows, the size of one chapter page.
	/// </summary>
	static GameObject[] Rows () {
		GameObject[] rows = new GameObject[15];
		for (int i = 0; i < 15; i++) rows[i] = Make("Row", "Untagged", typeof(TextMesh));
		return rows;
	}

	static void Click (string name) {
		// Finds the first object with that name, so the name should be unique in the scene.
		GameObject.Find(name).SendMessage("OnMouseDown");
	}

	[Fact]
	public void MenuReadsTheProgressAndNamesTheChapter () {
		PlayerPrefs.SetInt("level2", 1);
		PlayerPrefs.SetInt("steps1", 7);
		PlayerPrefs.SetInt("score1", 10);
		PlayerPrefs.SetInt("score105", 20);
		Application.loadedLevelName = "MainMenu";
		Add<GoogleAnalytics>("Analytics");
		Menu();
		Run(1);
		// The total sums every scoreN pref, here 10 + 20 = 30, including level 105.
		Assert.Equal("30", Text(total));
		Assert.Equal(new[] { 0, 1, 1, 0 }, menu.LevelCount[0..4]);
		Assert.Equal(7, menu.LevelSteps[1]);
		// switch 11 is what the splash and start scenes read to come back to the menu.
		Assert.Equal(11, PlayerPrefs.GetInt("switch"));
		Assert.Equal(new[] { "MainMenu" }, GoogleAnalytics.instance.screens);
		Assert.Equal("Set", Text(menu.Level_name));
		// 241 frames (4.82 s) leave the player signed out; by 253 frames (5.06 s) sign-in has
		// happened.
		Run(240);
		Assert.False(GPGSUnityPlugin.signedIn);
		Run(12);
		Assert.True(GPGSUnityPlugin.signedIn);
		// Chapter 6 is named Anubis, chapter 0 Set and chapter 1 RA.
		PlayerPrefs.SetInt("LevelSwitch", 6);
		Run(1);
		Assert.Equal("Anubis", Text(menu.Level_name));
	}

	[Fact]
	public void MenuCoverFadesOnceAndThenStaysClear () {
		Menu();
		GameObject cover = Make("Cover", "Untagged", typeof(GUITexture));
		cover.guiTexture.color = Color.black;
		cover.AddComponent<NewBehaviourScript>();
		// 2.5 s in the cover is half faded and MMSev is still 0.
		Run(125);
		Assert.Equal(0.5f, cover.guiTexture.color.a, 3);
		Assert.Equal(0, PlayerPrefs.GetInt("MMSev"));
		Run(10);
		// MMSev 3 marks the fade as seen, so it runs only once and the cover ends clear.
		Assert.Equal(3, PlayerPrefs.GetInt("MMSev"));
		Assert.True(menu.SevOver);
		Assert.Equal(0, cover.guiTexture.color.a);
	}

	[Fact]
	public void PagesTurnWithinTheSevenChapters () {
		Menu();
		Run(1);
		Click("next_level");
		// The click changes the chapter at once; the texts follow on the next frame.
		Assert.Equal(1, PlayerPrefs.GetInt("LevelSwitch"));
		Assert.True(menu.level_set);
		Assert.False(score.set_score);
		Run(1);
		Assert.Equal("RA", Text(menu.Level_name));
		// Page 1 starts at level 16, 15 levels per page.
		Assert.Equal("Level 16", Text(score.levels[0]));
		Click("back_level");
		Run(1);
		Assert.Equal("Set", Text(menu.Level_name));
		// A second back on page 0 keeps chapter 0 and asks the score view to redraw.
		Click("back_level");
		Assert.Equal(0, menu.LevelSwicher);
		Assert.True(score.set_score);
		PlayerPrefs.SetInt("LevelSwitch", 5);
		Run(1);
		Click("next_level");
		// From 5, two clicks stop at chapter 6, the last of seven.
		Click("next_level");
		Assert.Equal(6, PlayerPrefs.GetInt("LevelSwitch"));
		Assert.Equal(6, menu.LevelSwicher);
	}

	[Fact]
	public void LevelBoxesOpenUnlockedLevelsAndLoadOnAClick () {
		PlayerPrefs.SetInt("level2", 1);
		PlayerPrefs.SetInt("level16", 1);
		Menu();
		Run(1);
		// Level 1 and the unlocked level 2 are open on page 0; an open lid gets mat_open and its
		// box drops to y -0.3.
		Assert.Equal(new[] { "L_open", "L_open", "L_close" }, System.Array.ConvertAll(boxes, b => b.gameObject.tag));
		Assert.Same(boxes[1].mat_open, boxes[1].renderer.material);
		Assert.Equal(-0.3f, boxes[1].transform.parent.localPosition.y);
		Click("next_level");
		Run(1);
		// On page 1 the boxes stand for levels 16 to 18, so only the first is open and the box
		// heights reset to 0.
		Assert.Equal(new[] { "L_open", "L_close", "L_close" }, System.Array.ConvertAll(boxes, b => b.gameObject.tag));
		Assert.Same(boxes[0].mat_close, boxes[1].renderer.material);
		Assert.Equal(0, boxes[1].transform.parent.localPosition.y);
		boxes[2].gameObject.SendMessage("OnMouseDown");
		// A closed lid ignores a click.
		Assert.False(boxes[2].audio.isPlaying);
		boxes[0].gameObject.SendMessage("OnMouseDown");
		Assert.True(boxes[0].audio.isPlaying);
		Assert.True(boxes[0].transform.parent.animation["Box_anim"].enabled);
		// The open box plays its sound and animation; level 16 is loaded by index between 0.9 s
		// and 1.1 s later.
		Run(45);
		Assert.Equal(-1, Application.loadedLevel);
		Run(10);
		Assert.Equal(16, Application.loadedLevel);
	}

	[Fact]
	public void ScoreViewShowsTheRowsAndPostsTheMenuTotal () {
		PlayerPrefs.SetInt("steps1", 7);
		PlayerPrefs.SetInt("score1", 30);
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		GameObject table = Make("Table", "scoretable");
		Make("Facebook", "facebook", typeof(Facebook_Connect));
		FB.IsLoggedIn = true;
		Menu();
		Make("info", "Untagged", typeof(info_btn));
		Make("menu", "Untagged", typeof(menu_btn));
		camera.animation["Camera_anim"].speed = -1;
		Run(1);
		// Level 1 shows a minimum of 8 next to the player's 7 steps.
		Assert.Equal(new[] { "Level 1", "8", "7" }, new[] { Text(score.levels[0]), Text(score.MinSc[0]), Text(score.CurSc[0]) });
		Assert.Equal("Level 15", Text(score.levels[14]));
		Click("info");
		Assert.True(score.Score);
		// Opening the view plays the camera clip forward and posts the total of 30 to the FB
		// player list and to Google Play.
		Assert.Equal(Time.time + 1.8f, score.time);
		Assert.True(camera.animation.isPlaying);
		Assert.Equal(1, camera.animation["Camera_anim"].speed);
		Assert.Equal(30, FB.players[0].score);
		Assert.Equal(30, GPGSUnityPlugin.scores["YOUR_LEADERBOARD_ID"]);
		// Hidden here so the test can see the menu button turn the table back on.
		table.SetActive(false);
		Click("menu");
		Assert.False(score.Score);
		// Going back plays the clip in reverse from its end, time 2, the length set in Menu.
		Assert.Equal(-1, camera.animation["Camera_anim"].speed);
		Assert.Equal(2, camera.animation["Camera_anim"].time);
		Assert.True(table.activeSelf);
	}

	[Fact]
	public void ScoreViewOfflineSubmitsNothingToGooglePlay () {
		Make("Table", "scoretable");
		Make("Facebook", "facebook", typeof(Facebook_Connect));
		Menu();
		Make("info", "Untagged", typeof(info_btn));
		Run(1);
		Click("info");
		// Without setting reachability to online nothing is posted and no sign-in happens.
		Assert.Empty(GPGSUnityPlugin.scores);
		Assert.False(GPGSUnityPlugin.signedIn);
	}

	[Fact]
	public void SoundButtonMutesAndRestores () {
		sound_btn sound = Add<sound_btn>("Sound");
		sound.btn = Make("Face", "Untagged", typeof(Renderer));
		sound.over_btn = new Material();
		sound.out_btn = new Material();
		Run(1);
		sound.gameObject.SendMessage("OnMouseDown");
		// Each click flips AudioListener.volume between 0 and 1.
		Assert.Equal(0, AudioListener.volume);
		sound.gameObject.SendMessage("OnMouseDown");
		Assert.Equal(1, AudioListener.volume);
		sound.gameObject.SendMessage("OnMouseOver");
		Assert.Same(sound.over_btn, sound.btn.renderer.material);
		sound.gameObject.SendMessage("OnMouseExit");
		Assert.Same(sound.out_btn, sound.btn.renderer.material);
	}

	[Fact]
	public void ExitButtonQuits () {
		Exit_btn exit = Add<Exit_btn>("Exit");
		exit.btn = Make("Face", "Untagged", typeof(Renderer));
		exit.over_btn = new Material();
		Run(1);
		exit.gameObject.SendMessage("OnMouseOver");
		Assert.Same(exit.over_btn, exit.btn.renderer.material);
		exit.gameObject.SendMessage("OnMouseDown");
		// The click goes through Application.Quit, so OnApplicationQuit reaches every live object.
		Assert.True(Application.quitCalled);
	}

	[Fact]
	public void BackLoadsTheMenuAndReloadTheSameLevel () {
		Application.loadedLevelName = "Level7";
		GameObject reload = Make("Reload", "Untagged", typeof(Reload));
		Run(1);
		// The reload asks for the current level by name; the object itself is dropped at the end
		// of the frame.
		reload.SendMessage("OnMouseDown");
		Run(1);
		Assert.Equal("Level7", Application.loadedLevelName);
		Assert.False(reload);
		GameObject back = Make("Back", "Untagged", typeof(Back_Menu));
		Run(1);
		back.SendMessage("OnMouseDown");
		// The back button's load is recorded at once, without a frame.
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
