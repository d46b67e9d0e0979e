// The start: does the engine's part. Builds the scene and its prefabs, then plays 0.02 s frames
// from commands on standard input and prints one line after each.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Play {
	public static GameObject[] Named(string n) => Engine.world.Where(g => g.name.StartsWith(n)).ToArray();

	/// <summary>
	/// Run and the tests find objects by the names given here, so "player", "Score", "GGJSplash",
	/// "cloud" and the stone prefix must stay as spelled.
	/// </summary>
	public static void Scene(int level) {
		var player = new GameObject("player");
		var ps = player.AddComponent<PlayerScript>(); ps.speed = 10; ps.maxsped = 2;
		player.AddComponent<Rigidbody2D>();
		var cloud = new GameObject("cloud");
		var bg = cloud.AddComponent<parallaxBG>(); bg.speed = 2; bg.awan = cloud;
		var gm = new GameObject("GameManager") { tag = "GM" };
		var m = gm.AddComponent<GameManager>();
		m.playerInstance = player; m.awanInstance = cloud; m.batuInstance = new GameObject("ground");
		m.batu = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			m.batu[i] = new GameObject("stone" + i);
			m.batu[i].AddComponent<batuScript>();
			m.batu[i].AddComponent<Rigidbody2D>().velocity = new Vector2(0, -3); // for gravity
		}
		var score = new GameObject("Score");
		score.AddComponent<Text>().text = "Score : 0";
		var loader = new GameObject("Loader");
		loader.AddComponent<Loader>().gameManager = gm;
		// Only the score text, the splash and the loader go through Instantiate; the other objects
		// are created directly.
		foreach (var o in new[] { score, new GameObject("GGJSplash"), loader }) GameObject.Instantiate(o);
	}

	public static string Run(string line) {
		var a = line.Split(' ');
		// Seconds become whole 0.02 s frames by rounding, so wait 0.9 plays 45 frames and wait 2.2
		// plays 110.
		if (a[0] == "wait") for (int i = (int)Math.Round(float.Parse(a[1]) / 0.02f); i > 0; i--) Engine.Frame(0.02f);
		// The axis keeps this value on later frames until another scroll sets it.
		if (a[0] == "scroll") Input.axes["Mouse ScrollWheel"] = float.Parse(a[1]);
		if (a[0] == "push") GameObject.Find("player").GetComponent<Rigidbody2D>().velocity = new Vector2(float.Parse(a[1]), float.Parse(a[2]));
		// The key is down for exactly one frame, then released.
		if (a[0] == "key") { Input.anyKey = true; Engine.Frame(0.02f); Input.anyKey = false; }
		var t = GameObject.Find("Score").GetComponent<Text>();
		var p = GameObject.Find("player");
		return $"{t.text} | red {t.color.r == 1} | splash {GameObject.Find("GGJSplash") != null} | y {p.transform.position.y:0.00} turn {p.transform.eulerAngles.z:0} speed {p.GetComponent<Rigidbody2D>().velocity.magnitude:0.00} | stones {Named("stone").Length} clouds {Named("cloud").Length}";
	}

	static void Main() {
		Engine.loadScene = Scene;
		Scene(0);
		// Reads until input ends, answering each line with one report line.
		for (string l; (l = Console.ReadLine()) != null;) Console.WriteLine(Run(l));
	}
}
