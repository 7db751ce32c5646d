// The start: plays the engine's part. It builds the game's scenes from its scripts on the stand-in for
// Unity's engine, loads title, then runs frames from standard input: a key name is typed in one frame,
// a number N runs N frames with no key. After each line it prints the scene's name and its texts.
using System;
using UnityEngine;

Game.Setup();
for (string line; (line = Console.ReadLine()) != null;)
{
	if (int.TryParse(line, out int frames))
	{
		for (int i = 0; i < frames; i++) Engine.Frame(null);
	}
	else Engine.Frame(line.Trim());
	Console.WriteLine("[" + Application.loadedLevelName + "]");
	foreach (var g in Engine.roots)
	{
		if (g.activeInHierarchy && g.GetComponent<GUIText>() is GUIText gui) Console.WriteLine(gui.text?.TrimEnd());
	}
}

// The scenes, in the one place that the start and the tests share.
public static class Game
{
	public static void Setup()
	{
		Engine.Clear();
		Engine.scenes["title"] = () => new GameObject("title").AddComponent<title>();
		Engine.scenes["scene1"] = Scene1;
		Engine.scenes["gameover"] = () => Sounds(new GameObject("gameover"), "gameover").AddComponent<gameover>();
		Engine.Load("title");
	}

	static void Scene1()
	{
		var ground = Solid(new GameObject("Ground"), 0, -4, 40);
		ground.layer = LayerMask.NameToLayer("Ground");
		var player = Solid(Sounds(new GameObject("Player"), "jump", "hit", "carrot"), -6, -3);
		player.tag = "Player";
		var body = player.AddComponent<Rigidbody2D>();
		body.mass = 2;
		body.gravityScale = 5;
		player.AddComponent<player>();
		var scorem = new GameObject("scorem");
		scorem.AddComponent<GUIText>();
		scorem.AddComponent<score>();
		var zanki = new GameObject("zanki");
		zanki.AddComponent<GUIText>();
		zanki.AddComponent<zanki>();
		var emitter = new GameObject("Emitter");
		emitter.transform.position = new Vector3(12, -2.9f);
		emitter.AddComponent<Emitter>().waves = new[] { Wave("carot"), Wave("enemy"), Wave("pepper") };
	}

	// A wave prefab holding one item that flies left at the player's height, clear of the ground.
	static GameObject Wave(string tag)
	{
		var wave = new GameObject("wave");
		var item = Solid(new GameObject(tag), 0, 0);
		item.tag = tag;
		item.AddComponent<Rigidbody2D>().gravityScale = 0;
		if (tag == "carot") item.AddComponent<carot>();
		if (tag == "enemy") item.AddComponent<move2>(); else item.AddComponent<move1>();
		item.transform.parent = wave.transform;
		return Engine.Prefab(wave);
	}

	static GameObject Solid(GameObject obj, float x, float y, float width = 1)
	{
		obj.transform.position = new Vector3(x, y);
		obj.transform.localScale = new Vector3(width, 1, 1);
		obj.AddComponent<BoxCollider2D>();
		return obj;
	}

	static GameObject Sounds(GameObject obj, params string[] clips)
	{
		foreach (var clip in clips) obj.AddComponent<AudioSource>().clip = new AudioClip { name = clip };
		return obj;
	}
}
