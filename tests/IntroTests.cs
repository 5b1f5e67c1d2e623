/*
 * Checks the opening scenes: the splash movie, the start scene that resets progress and routes
 * onward, the intro flight through the doors, the told story and the touch hint. Intro and Story
 * build their scenes into shared fields that the tests then drive with Run, Touch and mouse input,
 * reading prefs, object state and the loaded level.
 */
using UnityEngine;
using Xunit;

public class IntroTests : Scene {
	[Fact]
	public void SplashPlaysTheMovieAndLoadsLevelZero () {
		// pr starts inactive so the test can see the splash switch it on.
		GameObject pr = Make("pr", "Untagged", typeof(GUITexture));
		pr.SetActive(false);
		Add<Logo>("Logo").pr = pr;
		Run(1);
		Assert.Equal("m.mp4", Handheld.movie);
		Assert.True(pr.activeSelf);
		Assert.Equal(new Rect(426, 100, 426, 85), pr.guiTexture.pixelInset);
		Assert.Equal(9, PlayerPrefs.GetInt("quatenex"));
		// Level 0 is loaded by index and quatenex is set to 9.
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void SplashAfterTheMenuGoesBackToTheMenu () {
		// switch 11 sends the splash back to the menu by name, so loadedLevel keeps its reset
		// value of -1.
		PlayerPrefs.SetInt("switch", 11);
		Add<Logo>("Logo").pr = Make("pr", "Untagged", typeof(GUITexture));
		Run(1);
		Assert.Equal(0, PlayerPrefs.GetInt("quatenex"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Equal(-1, Application.loadedLevel);
	}

	[Fact]
	public void StartSceneResetsTheProgressOnce () {
		PlayerPrefs.SetInt("quatenex", 9);
		PlayerPrefs.SetInt("level105", 1);
		PlayerPrefs.SetInt("score7", 40);
		Add<FirstCodNew>("Start");
		Run(1);
		// One frame zeroes the progress and score prefs, turns Sound on and clears EndScen, but
		// loads no level.
		Assert.Equal(new[] { 0, 0, 0, 1, 0 }, new[] { PlayerPrefs.GetInt("quatenex"), PlayerPrefs.GetInt("level105"), PlayerPrefs.GetInt("score7"), PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("EndScen") });
		Assert.Equal("", Application.loadedLevelName);
		// A pref set after the first frame survives the second, so the reset runs only once.
		PlayerPrefs.SetInt("level3", 1);
		Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("level3"));
	}

	[Fact]
	public void StartSceneRoutesToTheVideoOrTheMenu () {
		// level90 set routes this start scene to the video.
		PlayerPrefs.SetInt("level90", 1);
		NewFirstCod start = Make("Start", "Untagged", typeof(AudioSource)).AddComponent<NewFirstCod>();
		Run(1);
		Assert.Equal("QuatenexVideo", Application.loadedLevelName);
		Assert.True(start.audio.isPlaying);
		PlayerPrefs.SetInt("quatenex", 9);
		PlayerPrefs.SetInt("switch", 11);
		// The first start object is dropped at the end of the frame that loaded a level, so this
		// fresh one runs alone.
		Make("Start", "Untagged", typeof(AudioSource), typeof(NewFirstCod));
		Run(1);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		// quatenex is cleared while level90 stays, and Sound reads 0 this time.
		Assert.Equal(new[] { 0, 1, 0 }, new[] { PlayerPrefs.GetInt("quatenex"), PlayerPrefs.GetInt("level90"), PlayerPrefs.GetInt("Sound") });
	}

	FirstCod intro;
	GameObject cover, hint;
	Light light;

	/// <summary>
	/// The intro scene: the camera 10 units before its target, the doors 2 units past it.
	/// </summary>
	void Intro () {
		PlayerPrefs.SetInt("quatenex", 9);
		light = Add<Light>("Light");
		hint = Make("Hint", "Untagged", typeof(GUITexture), typeof(TopToScreen));
		intro = Make("Intro", "Untagged", typeof(AudioSource)).AddComponent<FirstCod>();
		intro.Camera1 = Make("Camera1");
		intro.CameraTarget = Make("Target");
		intro.CameraTarget.transform.position = new Vector3(0, 0, 10);
		intro.door1 = Make("Door1");
		intro.door1.transform.position = new Vector3(1, 0, 12);
		intro.door2 = Make("Door2");
		intro.door2.transform.position = new Vector3(-1, 0, 12);
		intro.Camera2 = Make("Camera2", "Untagged", typeof(Camera));
		// Camera2 starts behind Camera1; the hand-over shows as its depth rising to 0.
		intro.Camera2.camera.depth = -1;
		intro.MainLight = light;
		intro.TopTo = hint.guiTexture;
		cover = Make("Cover", "Untagged", typeof(GUITexture));
		cover.guiTexture.color = Color.black;
		FirstGUI gui = cover.AddComponent<FirstGUI>();
		gui.CameraM = intro.gameObject;
		gui.Map1 = new Texture();
	}

	[Fact]
	public void IntroFliesThroughTheDoorsAndHandsOverToCamera2 () {
		Intro();
		PlayerPrefs.SetInt("level15", 1);
		PlayerPrefs.SetInt("level16", 1);
		// At 1.2 s the music plays and the cover has a texture, but the flight has not begun.
		Run(60);
		Assert.True(intro.audio.isPlaying);
		Assert.NotNull(cover.guiTexture.texture);
		Assert.False(intro.Begin);
		// By 9.2 s the camera rests on its target, the cover is fading and the hint is still
		// invisible.
		Run(400);
		Assert.Equal(new Vector3(0, 0, 10), intro.Camera1.transform.position);
		Assert.True(cover.guiTexture.color.a < 1);
		Assert.Equal(0, hint.guiTexture.color.a);
		Run(360);
		Assert.True(hint.guiTexture.color.a > 0);
		// The click is held for one frame only, as the frame clears the mouse state.
		Input.mouseButtonDown = true;
		float last = 0;
		for (int i = 0; i < 400; i++) {
			// The camera ends parked at (1000,1000,1000), so only positions short of that are
			// kept, recording the furthest point of the flight.
			if (intro.Camera1.transform.position.z < 1000) last = intro.Camera1.transform.position.z;
			Run(1);
		}
		Assert.InRange(last, 27.5f, 28);
		// Each door slides 1.5 units sideways and 1.5 units along z, in opposite directions.
		Assert.Equal(new Vector3(-0.5f, 0, 13.5f), intro.door1.transform.position);
		Assert.Equal(new Vector3(0.5f, 0, 10.5f), intro.door2.transform.position);
		Assert.True(light.intensity < 1);
		// level15 is cleared while level16 stays set.
		Assert.Equal(new[] { 0, 1, 1, 0 }, new[] { PlayerPrefs.GetInt("level15"), PlayerPrefs.GetInt("level16"), PlayerPrefs.GetInt("Sound"), PlayerPrefs.GetInt("EndScen") });
		Assert.False(intro.audio.isPlaying);
		Assert.Equal(0, intro.Camera2.camera.depth);
		Assert.Equal(new Vector3(1000, 1000, 1000), intro.Camera1.transform.position);
	}

	[Fact]
	public void OnlyATouchNearTheCentreOpensTheDoors () {
		Intro();
		// After 10 s the doors wait for input.
		Run(500);
		// (100,400) lies far from the middle (640,400) of the 1280x800 screen, so door1 must stay
		// at x 1.
		Touch(100, 400);
		Run(10);
		Assert.Equal(1, intro.door1.transform.position.x);
		Touch(700, 350);
		Run(10);
		Assert.True(intro.door1.transform.position.x < 1);
	}

	GameObject[] texts;

	SecondCod Story () {
		texts = new GameObject[8];
		for (int i = 0; i < 8; i++) {
			texts[i] = Make("text" + i, "Untagged", typeof(TextMesh));
			texts[i].SetActive(i < 2);
		}
		SecondCod story = Make("Overlay", "Untagged", typeof(GUITexture)).AddComponent<SecondCod>();
		story.Camera2 = Make("Camera2", "Untagged", typeof(Camera));
		story.Camera2.camera.depth = -1;
		story.text = texts[0]; story.text1 = texts[1]; story.text2 = texts[2]; story.text3 = texts[3];
		story.text4 = texts[4]; story.text5 = texts[5]; story.text6 = texts[6]; story.text7 = texts[7];
		return story;
	}

	[Fact]
	public void StoryTellsFourStagesThenLoadsTheMenu () {
		SecondCod story = Story();
		// With 0.1 s frames, 9.9 s show the first stage, its text copied into the second object.
		Run(99, 0.1f);
		Assert.StartsWith("Many many years ago", Text(texts[0]));
		Assert.Equal(Text(texts[0]), Text(texts[1]));
		Assert.False(texts[2].activeSelf);
		// At 11.1 s stage two's texts are active and Camera2 is part way through its pan toward x
		// 6.
		Run(12, 0.1f);
		Assert.True(texts[2].activeSelf && texts[3].activeSelf);
		Assert.StartsWith("During the ages", Text(texts[2]));
		Assert.InRange(story.Camera2.transform.position.x, 0.1f, 5.9f);
		Run(330, 0.1f);
		Assert.StartsWith("And the wisest", Text(texts[7]));
		// By 44.1 s the last stage is shown and Camera2 has stopped at x 18.
		Assert.Equal(18, story.Camera2.transform.position.x);
		// Waits at most 200 frames for EndM, then measures the fade from that point.
		for (int i = 0; i < 200 && !story.EndM; i++) Run(1, 0.1f);
		Run(98, 0.1f);
		// 9.8 s after EndM the overlay alpha is 0.495 and no level is loaded; three more frames
		// load MainMenu.
		Assert.Equal(0.495f, story.GetComponent<GUITexture>().color.a, 3);
		Assert.Equal("", Application.loadedLevelName);
		Run(3, 0.1f);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void StoryMovesOnAtATouchOnlyOnceThePanHasEnded () {
		SecondCod story = Story();
		Run(1);
		Touch(1, 1);
		// A touch on the first stage moves straight to stage two.
		Run(1);
		Assert.True(story.Nkar2);
		Run(10, 0.1f);
		Touch(1, 1);
		// A second a touch into the pan is ignored: the story stays on stage two.
		Run(1);
		Assert.True(story.Nkar2);
		Run(10, 0.1f);
		// After another second the pan has ended at x 6, so the next touch reaches stage three.
		Assert.Equal(6, story.Camera2.transform.position.x);
		Touch(1, 1);
		Run(1);
		Assert.True(story.Nkar3);
	}

	[Fact]
	public void TouchHintFadesInOnTheFirstPlay () {
		GameObject hint = Make("Hint", "Untagged", typeof(GUITexture), typeof(TouchScin));
		// 1.9 s in the hint is fading in and touch is still 0; by 2.4 s touch is 3.
		Run(19, 0.1f);
		Assert.True(hint.guiTexture.color.a > 0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("touch"));
		Run(5, 0.1f);
		Assert.Equal(3, PlayerPrefs.GetInt("touch"));
	}

	[Fact]
	public void TouchHintHidesAtATouchAndIsGoneOnceSeen () {
		GameObject hint = Make("Hint", "Untagged", typeof(GUITexture), typeof(TouchScin));
		Run(10, 0.1f);
		Touch(1, 1);
		Run(1);
		Touch(1, 1);
		Run(1);
		// Two touches hide the hint and mark it seen by setting touch to 3.
		Assert.Equal(0, hint.guiTexture.color.a);
		Assert.Equal(3, PlayerPrefs.GetInt("touch"));
		GameObject again = Make("Hint", "Untagged", typeof(GUITexture), typeof(TouchScin));
		Run(1);
		// With touch already 3 a new hint removes itself within one frame.
		Assert.False(again);
	}
}
