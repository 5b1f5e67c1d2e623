/*
 * Checks the ending scene: the camera gliding through three waypoints, the doors opening, the
 * light and overlay fading, the return to the menu or the quit, plus the flickering light and the
 * follow camera. Scenes are built from waypoint objects made by Point, linked into EndScript,
 * DooRMove and GuiSCR, and advanced with Run at fixed steps.
 */
using UnityEngine;
using Xunit;

public class EndingTests : Scene {
	/// <summary>
	/// An object named Point whose only purpose is its position.
	/// </summary>
	static GameObject Point (float x, float y, float z) {
		GameObject o = Make("Point");
		o.transform.position = new Vector3(x, y, z);
		return o;
	}

	[Fact]
	public void EndingGlidesOpensTheDoorsAndReturnsToTheMenu () {
		GameObject camera = Make("Camera1", "Untagged", typeof(AudioSource));
		EndScript end = camera.AddComponent<EndScript>();
		DooRMove doors = camera.AddComponent<DooRMove>();
		end.Camera1 = camera;
		end.TAR1 = Point(1, 1, 0);
		end.TAR2 = Point(2, 1.22f, 1);
		end.TAR3 = Point(3, 2.22f, 2);
		// A 90 degree turn about the Y axis, so the camera's final facing can be checked.
		end.TAR3.transform.rotation = new Quaternion(0, 0.7071068f, 0, 0.7071068f);
		doors.CamSCR = end;
		doors.Door1 = Make("Door1", "Untagged", typeof(AudioSource));
		doors.Door2 = Point(5, 0, 0);
		doors.DoorTarget1 = Point(0, 0, 1);
		doors.DoorTarget2 = Point(5, 0, -1);
		doors.DirLight = Add<Light>("Light");
		GameObject overlay = Make("Overlay", "Untagged", typeof(GUITexture));
		overlay.guiTexture.color = Color.black;
		GuiSCR gui = overlay.AddComponent<GuiSCR>();
		gui.Camera1 = camera;
		gui.DirLight = doors.DirLight;
		// On the first frame the glide starts, the camera's audio plays and EndScen becomes 13.
		Run(1);
		Assert.True(end.Move);
		Assert.True(camera.audio.isPlaying);
		Assert.Equal(13, PlayerPrefs.GetInt("EndScen"));
		Run(30);
		Assert.True(end.Target1);
		Assert.True(camera.transform.position.x > 1);
		// After 135 frames (2.7 s) the camera sits exactly on the third waypoint; the door sound
		// has taken over from the camera's, the light has risen and the overlay has partly faded.
		Run(104);
		Assert.True(end.Target3 && !end.Target1 && !end.Target2);
		Assert.Equal(new Vector3(3, 2.22f, 2), camera.transform.position);
		Assert.True(doors.Door1.audio.isPlaying);
		Assert.False(camera.audio.isPlaying);
		Assert.True(doors.DirLight.intensity > 1.5f);
		Assert.True(overlay.guiTexture.color.a < 0.7f);
		// By 7.1 s the doors have reached their targets, each mirroring the other's z, the light
		// is back near 0.5 and the camera has turned toward the waypoint's yaw.
		Run(220);
		Assert.True(doors.EndGame);
		Assert.False(end.Move);
		Assert.True(doors.Door1.transform.position.z >= 0.5f);
		// Door2 starts at z 0, so this compares mirrored offsets to four decimal places.
		Assert.Equal(-doors.Door1.transform.position.z, doors.Door2.transform.position.z, 4);
		Assert.Equal(0.5f, doors.DirLight.intensity, 1);
		Assert.True(camera.transform.rotation.y > 0);
		// No level has been asked for yet; 120 more frames (9.5 s in total) load MainMenu by name
		// without quitting.
		Assert.Equal("", Application.loadedLevelName);
		Run(120);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(Application.quitCalled);
	}

	[Fact]
	public void EndingQuitsOnceTheCameraFacesTheLastWaypoint () {
		// The camera starts on the last waypoint, so Target3 holds from the first frame.
		GameObject camera = Point(3, 3, 3);
		EndScript end = camera.AddComponent<EndScript>();
		end.Camera1 = camera;
		end.TAR1 = Point(0, 0, 0);
		end.TAR2 = Point(1, 1, 1);
		end.TAR3 = Point(3, 3, 3);
		// A 10 degree turn about Y, the facing the camera must reach before the quit.
		end.TAR3.transform.rotation = new Quaternion(0, 0.0871557f, 0, 0.9961947f);
		// One-second frames make the slow turn finish within the 300 frames that follow.
		Run(1, 1);
		Assert.True(end.Target3);
		// Without DooRMove in this scene EndScen is 5 instead of 13.
		Assert.Equal(5, PlayerPrefs.GetInt("EndScen"));
		Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
		Assert.Equal(Quaternion.identity, camera.transform.rotation);
		Run(300, 1);
		Assert.True(Application.quitCalled);
		Assert.Equal(end.TAR3.transform.rotation, camera.transform.rotation);
	}

	[Fact]
	public void EndingMovesWhicheverStartRunsFirstAndWaitsForTheLastWaypointToQuit () {
		GameObject camera = Make("Camera1", "Untagged", typeof(AudioSource));
		// DooRMove is added before EndScript here, the reverse of the first test, to show the
		// glide starts either way.
		DooRMove doors = camera.AddComponent<DooRMove>();
		EndScript end = camera.AddComponent<EndScript>();
		doors.CamSCR = end;
		doors.Door1 = Point(0, 0, 0);
		doors.DoorTarget1 = Point(0, 0, 1);
		end.Camera1 = camera;
		end.TAR1 = Point(1, 1, 0);
		// TAR2 and TAR3 share one object that the camera has not reached, so no quit may happen.
		end.TAR2 = end.TAR3 = Point(2, 2, 2);
		Run(1);
		Assert.True(end.Move);
		Assert.False(Application.quitCalled);
	}

	[Fact]
	public void LightFlickersBetweenHalfAndFullIntensity () {
		Light light = Add<Light>("Lamp");
		light.intensity = 2;
		LightScr flicker = light.gameObject.AddComponent<LightScr>();
		flicker.light1 = light;
		// The first frame already lowers the intensity from 2.
		Run(1);
		Assert.True(light.intensity < 2);
		float min = 2, max = 0;
		// Over 2000 frames the intensity must stay between about half and all of 2, and n between
		// 1 and 9.
		for (int i = 0; i < 2000; i++) {
			Run(1);
			min = System.Math.Min(min, light.intensity);
			max = System.Math.Max(max, light.intensity);
			Assert.InRange(flicker.n, 1, 9);
		}
		Assert.InRange(min, 0.82f, 1.05f);
		Assert.InRange(max, 1.95f, 2.18f);
	}

	[Fact]
	public void FollowCameraStandsAtTheOffsetAndLooksAtTheTarget () {
		AttachCamera follow = Add<AttachCamera>("Camera");
		follow.transform.position = new Vector3(3, 3, 3);
		// With no target the camera stays where it was.
		Run(1);
		Assert.Equal(new Vector3(3, 3, 3), follow.transform.position);
		follow.target = Point(1, 0, 1).transform;
		Run(1);
		// Target (1,0,1) plus an offset of (0,5,-5) gives (1,5,-4); looking from there to the
		// target is the direction (0,-5,5), normalized to (0,-0.7071,0.7071).
		Assert.Equal(new Vector3(1, 5, -4), follow.transform.position);
		Vector3 forward = follow.transform.rotation * new Vector3(0, 0, 1);
		Assert.Equal(new[] { 0, -0.7071f, 0.7071f }, new[] { forward.x, forward.y, forward.z }, (a, b) => System.Math.Abs(a - b) < 0.0001f);
	}
}
