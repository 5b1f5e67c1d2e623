/*
 * Checks the screen-overlay components, the old-movie animation speed and the timed destroy, each
 * on objects built with the Scene helpers. Each test wires its components, runs frames at the
 * default 0.02 s step and then asserts on GUI.drawn, clip settings or whether objects still exist.
 */
using UnityEngine;
using Xunit;

public class EffectsTests : Scene {
	[Fact]
	public void OverlaysDrawTheirTexturesOverTheScreen () {
		GameObject screen = Make("Screen");
		Blur blur = screen.AddComponent<Blur>();
		Bloom bloom = screen.AddComponent<Bloom>();
		Dirt dirt = screen.AddComponent<Dirt>();
		Noise noise = screen.AddComponent<Noise>();
		Vignetting vignetting = screen.AddComponent<Vignetting>();
		OldMovie_Frame1 frame1 = screen.AddComponent<OldMovie_Frame1>();
		OldMovie_Frame2 frame2 = screen.AddComponent<OldMovie_Frame2>();
		OldMovie_Frame3 frame3 = screen.AddComponent<OldMovie_Frame3>();
		// One distinct texture per overlay, so the order of GUI.drawn shows which component drew
		// when.
		Texture2D[] textures = new Texture2D[8];
		for (int i = 0; i < 8; i++) textures[i] = new Texture2D(4, 4, TextureFormat.RGB24, false);
		blur.blankTexture = textures[0];
		bloom.BloomTexture = textures[1];
		dirt.DirtTexture = textures[2];
		noise.NoiseTexture = textures[3];
		vignetting.vignettingTexture = textures[4];
		frame1.Film = textures[5];
		frame2.Film = textures[6];
		frame3.Film = textures[7];
		dirt.intensity = 0.2f;
		frame3.intensity = 0.9f;
		Run(1);
		// The overlays are expected to draw in the order they were added, each over the whole
		// 1280x800 screen.
		Assert.Equal(textures, GUI.drawn.ConvertAll(d => d.texture));
		Assert.All(GUI.drawn, d => Assert.Equal(new Rect(0, 0, 1280, 800), d.rect));
		// Blur and bloom keep an alpha of 0.5 when no intensity is set, while dirt and the third
		// film frame use their intensity as alpha.
		Assert.Equal(new Color(0.5f, 0, 0, 0.5f), GUI.drawn[0].color);
		Assert.Equal(new Color(0.5f, 0, 0, 0.5f), GUI.drawn[1].color);
		Assert.Equal(new Color(0.5f, 0, 0, 0.2f), GUI.drawn[2].color);
		Assert.Equal(new Color(0.5f, 0, 0, 0.9f), GUI.drawn[7].color);
	}

	[Fact]
	public void OldMovieSetsEveryClipSpeedAndPlaysIt () {
		// The UnityEngine.Animation supplies the clips; the later Animation is the game component
		// that drives their speed.
		GameObject film = Make("Film", "Untagged", typeof(UnityEngine.Animation));
		film.animation["Scratch"].speed = 1;
		film.animation["OldMovie"].speed = 1;
		Animation speed = film.AddComponent<Animation>();
		// After one frame both clips run at speed 3 and only OldMovie is playing.
		Run(1);
		Assert.Equal(new[] { 3f, 3f }, new[] { film.animation["Scratch"].speed, film.animation["OldMovie"].speed });
		Assert.True(film.animation["OldMovie"].enabled);
		Assert.False(film.animation["Scratch"].enabled);
		// The speed is read again each frame, so a new AnimSpeed shows up after the next Run.
		speed.AnimSpeed = 5;
		Run(1);
		Assert.Equal(5, film.animation["Scratch"].speed);
	}

	[Fact]
	public void TimedDestroyRemovesTheObjectWithItsChildren () {
		GameObject shell = Make("Shell", "Untagged", typeof(TimedObjectDestructor));
		GameObject child = Make("Child");
		child.transform.parent = shell.transform;
		// 49 frames are 0.98 s, so the shell must still exist; 3 more bring it to 1.04 s, by which
		// time it and its child are gone.
		Run(49);
		Assert.True(shell);
		Run(3);
		Assert.False(shell);
		Assert.False(child);
	}

	[Fact]
	public void TimedDestroyCanLeaveTheChildren () {
		GameObject shell = Make("Shell");
		TimedObjectDestructor timer = shell.AddComponent<TimedObjectDestructor>();
		// With a 0.5 s time-out, 27 frames (0.54 s) are enough, and detachChildren leaves the
		// child alive with no parent.
		timer.timeOut = 0.5f;
		timer.detachChildren = true;
		GameObject child = Make("Child");
		child.transform.parent = shell.transform;
		Run(27);
		Assert.False(shell);
		Assert.True(child);
		Assert.Null(child.transform.parent);
	}
}
