// The host's part, which Unity would do: builds the scenes, runs the frames from typed keys and
// prints what the screen shows. Each input line: a number of frames, then the keys held.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	/// <summary>
	/// The host starts on the menu and runs until input ends. A first word that is not a whole
	/// number makes int.Parse throw.
	/// </summary>
	static void Main () {
		Load (0);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			// A line such as "30 w l" plays 30 frames with w and l held. Once the game quits, the
			// host returns without printing a status.
			if (!Run (int.Parse (words[0]), words.Skip (1).ToArray ())) return;
			Console.WriteLine (Status ());
		}
	}

	// Plays frames at 60 a second with these keys held; false once the game has quit.
	public static bool Run (int frames, params string[] keys) {
		for (int i = 0; i < frames && !Application.quitting; i++) {
			// The same keys go in every frame, so a key counts as pressed only on the first frame
			// that holds it. A key still held from the last line never counts as pressed again.
			Input.SetKeys (keys);
			// The loop walks a copy, so objects created during an Update cannot break it.
			foreach (GameObject o in GameObject.scene.ToList ()) o.SendMessage ("Update");
			// Physics runs after every Update, so the velocities set there move the bodies in this
			// frame. Collision messages come after the scripts.
			Physics.Simulate (Time.deltaTime);
			// A load asked for during the frame happens only here. The line's remaining frames
			// then run in the new scene.
			if (Application.levelToLoad >= 0) Load (Application.levelToLoad);
		}
		return !Application.quitting;
	}

	// Builds scene 0 (the menu), 1 (a match) or 2 (a match with items), then starts its objects.
	public static void Load (int index) {
		level = index;
		Application.levelToLoad = -1;
		Application.quitting = false;
		GameObject.scene.Clear ();
		if (level == 0) {
			GameObject menu = new GameObject ("Menu");
			menu.AddComponent<Renderer> ();
			menu.AddComponent<MenuObj> ();
		} else {
			GameObject se = new GameObject ("SE");
			se.AddComponent<AudioSource> ();
			SE sounds = se.AddComponent<SE> ();
			// Every public AudioClip field of SE gets a clip named after the field. A sound
			// therefore prints as that field's name.
			foreach (FieldInfo clip in typeof (SE).GetFields ())
				if (clip.FieldType == typeof (AudioClip)) clip.SetValue (sounds, new AudioClip { name = clip.Name });
			GameObject ball = Box ("Ball", 40, 30, 2, 2, false);
			ball.AddComponent<Rigidbody> ();
			ball.AddComponent<Renderer> ();
			ball.AddComponent<Ball> ();
			GameObject racket1 = Box ("Racket1", 10, 30, 2, 10, false), racket2 = Box ("Racket2", 70, 30, 2, 10, false);
			// Kinematic rackets are never turned back. Only the ball's velocity flips when it hits
			// one.
			racket1.AddComponent<Rigidbody> ().isKinematic = true;
			racket1.AddComponent<Racket1> ();
			racket2.AddComponent<Rigidbody> ().isKinematic = true;
			racket2.AddComponent<Racket2> ();
			// The walls' inner edges lie at y 0 and 60, and the goals' inner edges at x 0 and 80.
			Box ("Wall", 40, -1, 84, 2, false);
			Box ("Wall", 40, 61, 84, 2, false);
			Box ("Goal1", -1, 30, 2, 60, true);
			Box ("Goal2", 81, 30, 2, 60, true);
			GameObject digit1 = new GameObject ("score1"), digit2 = new GameObject ("score2"), line = new GameObject ("Line");
			digit1.AddComponent<Renderer> ();
			digit1.AddComponent<score1> ();
			digit2.AddComponent<Renderer> ();
			digit2.AddComponent<score2> ();
			line.AddComponent<LineRenderer> ().SetVertexCount (21);
			line.AddComponent<Line> ();
			if (level == 2) {
				ball.AddComponent<PowerShot> ();
				ball.AddComponent<Stealth> ();
				ball.AddComponent<Thief> ();
				// The box spans 35 to 45 around the ball's start at 40,30.
				GameObject box = Box ("Itemget2", 40, 30, 10, 10, true);
				box.AddComponent<Itemget2> ();
				box.AddComponent<Reverse> ();
				box.AddComponent<Slow1> ();
				box.AddComponent<Slow2> ();
			}
		}
		// Start runs only once every object exists, so a Find call inside Start sees the whole
		// scene.
		foreach (GameObject o in GameObject.scene.ToList ()) o.SendMessage ("Start");
	}

	static GameObject Box (string name, float x, float y, float width, float height, bool trigger) {
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0);
		BoxCollider box = o.AddComponent<BoxCollider> ();
		box.size = new Vector3 (width, height, 1);
		box.isTrigger = trigger;
		return o;
	}

	// One line of name=value pairs: what the screen shows.
	public static string Status () {
		if (level == 0) return "level=0 menu=" + F (Offset ("Menu").y);
		Ball ball = GameObject.Find ("Ball").GetComponent<Ball> ();
		LineRenderer line = GameObject.Find ("Line").GetComponent<LineRenderer> ();
		string status = "level=" + level + " ball=" + F (ball.transform.position.x) + "," + F (ball.transform.position.y)
			+ " speed=" + F (ball.Speed) + " shown=" + ball.renderer.enabled + " score=" + ball.Score1 + "-" + ball.Score2
			+ " digits=" + F (Offset ("score1").x) + "," + F (Offset ("score2").x)
			+ " racket1=" + F (GameObject.Find ("Racket1").transform.position.y) + "," + F (GameObject.Find ("Racket1").GetComponent<Racket1> ().speed)
			+ " racket2=" + F (GameObject.Find ("Racket2").transform.position.y) + "," + F (GameObject.Find ("Racket2").GetComponent<Racket2> ().speed)
			+ " line=" + F (line.GetPosition (0).y) + "," + F (line.GetPosition (10).y) + "," + F (line.GetPosition (20).y);
		if (level < 2) return status;
		Itemget2 items = GameObject.Find ("Itemget2").GetComponent<Itemget2> ();
		return status + " p1item=" + F (items.p1item.x) + "," + F (items.p1item.y) + " p2item=" + F (items.p2item.x) + "," + F (items.p2item.y);
	}

	public static Vector2 Offset (string name) { return GameObject.Find (name).GetComponent<Renderer> ().material.GetTextureOffset ("_MainTex"); }

	/// <summary>
	/// The invariant culture keeps the decimal point a dot, and at most two decimals are printed:
	/// 1/3 shows as 0.33.
	/// </summary>
	static string F (float value) { return value.ToString ("0.##", CultureInfo.InvariantCulture); }

	public static int level;
}
