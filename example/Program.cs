// The start: it does the engine's part for the main menu and no more. It makes the objects that
// the MainMenu scene holds, stores a little progress, runs frames, turns to the next page, clicks
// an unlocked level box, and prints what the scripts computed, read from the objects.
using System;
using UnityEngine;

static class Program {
	static void Main () {
		Engine.Reset();
		// Levels 1 to 17 are open; each of the first 16 is won in 10 steps for 50 points.
		for (int level = 1; level <= 17; level++) {
			PlayerPrefs.SetInt("level" + level, 1);
			PlayerPrefs.SetInt("steps" + level, level < 17 ? 10 : 0);
			PlayerPrefs.SetInt("score" + level, level < 17 ? 50 : 0);
		}

		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<UnityEngine.Animation>()["Camera_anim"].length = 1;
		MenuSCR menu = camera.AddComponent<MenuSCR>();
		GameObject total = new GameObject("TotalScore");
		total.tag = "totalscore";
		total.AddComponent<TextMesh>();
		menu.Level_name = new GameObject("Level_name");
		menu.Level_name.AddComponent<TextMesh>();

		GameObject cover = new GameObject("Cover");
		cover.AddComponent<GUITexture>().color = Color.black;
		cover.AddComponent<NewBehaviourScript>();

		ScoreShow score = new GameObject("Score").AddComponent<ScoreShow>();
		score.MainCamer = camera;
		score.levels = Texts("Level", 15);
		score.MinSc = Texts("MinSc", 15);
		score.CurSc = Texts("CurSc", 15);
		GameObject next = new GameObject("next_level");
		next.AddComponent<next_level>();
		new GameObject("back_level").AddComponent<back_level>();

		Clilc_level[] boxes = new Clilc_level[15];
		for (int i = 0; i < 15; i++) {
			GameObject parent = new GameObject("Box" + (i + 1));
			parent.AddComponent<UnityEngine.Animation>();
			GameObject lid = new GameObject("Lid" + (i + 1));
			lid.tag = "L_close";
			lid.transform.parent = parent.transform;
			lid.AddComponent<Renderer>();
			lid.AddComponent<AudioSource>();
			boxes[i] = lid.AddComponent<Clilc_level>();
			boxes[i].level_num = i + 1;
			boxes[i].mat_open = new Material { name = "open" };
			boxes[i].mat_close = new Material { name = "closed" };
		}

		Run(10);
		Console.WriteLine("Total score: " + total.GetComponent<TextMesh>().text);
		Console.WriteLine("Chapter: " + menu.Level_name.GetComponent<TextMesh>().text);

		next.SendMessage("OnMouseDown");
		Run(2);
		Console.WriteLine("Next page, chapter: " + menu.Level_name.GetComponent<TextMesh>().text);
		for (int i = 0; i < 15; i++) {
			Console.WriteLine("  {0,-9} fewest steps {1,2}, yours {2,2}, box {3}", score.levels[i].GetComponent<TextMesh>().text,
				score.MinSc[i].GetComponent<TextMesh>().text, score.CurSc[i].GetComponent<TextMesh>().text, boxes[i].gameObject.tag);
		}

		boxes[1].gameObject.SendMessage("OnMouseDown");
		Run(60);
		Console.WriteLine("Level loaded: " + Application.loadedLevel);
	}

	static GameObject[] Texts (string name, int count) {
		GameObject[] texts = new GameObject[count];
		for (int i = 0; i < count; i++) {
			texts[i] = new GameObject(name + (i + 1));
			texts[i].AddComponent<TextMesh>();
		}
		return texts;
	}

	static void Run (int frames) {
		for (int i = 0; i < frames; i++) Engine.Frame(0.05f);
	}
}
