/*
 * Drives the game under xUnit through Game.Setup and Engine.Frame, checking the loaded scene's
 * name, GUIText strings and standard output, where the stubs print played clips and opened URLs.
 * Each test starts on title; Scene1WithoutWaves enters scene1 with the Emitter disabled, and Spawn
 * then clones single wave prefabs at chosen x. GameObject.Find sees only active objects, so a
 * destroyed or inactive item reads as null once its frame ends.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// Plays the start's scenes. The engine state is static, so the tests stay in one class and run one at a time.
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		Console.SetOut(output);
		// Setup clears the scene roots, the objects kept across loads and the touching pairs, so
		// nothing from an earlier test remains.
		Game.Setup();
	}

	static void Frames(int count, string key = null)
	{
		// Only the first frame carries the key, since Frame resets it at its end; a count of 0 or
		// 1 still runs one frame.
		Engine.Frame(key);
		for (int i = 1; i < count; i++) Engine.Frame(null);
	}

	static string Text(string name) => GameObject.Find(name).GetComponent<GUIText>().text;

	// Loads scene1 with its Emitter off, so that only the items a test spawns come by.
	static player Scene1WithoutWaves(out GameObject[] waves)
	{
		Engine.Frame("space");
		var emitter = GameObject.Find("Emitter");
		// Disabled before any frame has run on scene1, the Emitter never gets Start or Update, as
		// Frame skips inactive objects.
		emitter.SetActive(false);
		waves = emitter.GetComponent<Emitter>().waves;
		return GameObject.Find("Player").GetComponent<player>();
	}

	/// <summary>
	/// The wave prefab sits at the origin with its item at 0,0, so the offset puts the item at (x,
	/// -2.9).
	/// </summary>
	static void Spawn(GameObject wave, float x) => Object.Instantiate(wave, new Vector3(x, -2.9f), Quaternion.identity);

	[Fact]
	public void TitleStartsScene1OnSpaceOnly()
	{
		Engine.Frame("a");
		Assert.Equal("title", Application.loadedLevelName);
		Engine.Frame("space");
		Assert.Equal("scene1", Application.loadedLevelName);
	}

	[Fact]
	public void DistanceRunsThreeMetresASecondAndStepsUpAt100And200And400()
	{
		Scene1WithoutWaves(out _);
		Frames(66);
		Assert.Equal("3m\n", Text("scorem"));
		var distance = GameObject.Find("scorem").GetComponent<score>();
		foreach (var (from, to) in new[] { (100, 104), (200, 205), (400, 407) })
		{
			distance.scorem = from;
			Frames(66);
			Assert.Equal(to + "m\n", Text("scorem"));
		}
	}

	[Fact]
	public void LivesShowOneAtStartAndTwoAfterACarrot()
	{
		Frames(2, "space");
		Assert.Equal("残機1", Text("zanki"));
		Frames(60);
		Assert.Contains("carrot", output.ToString());
		Assert.Equal("残機2", Text("zanki"));
	}

	[Fact]
	public void JumpsOnlyFromTheGround()
	{
		// The player starts on the ground's top edge, so Step rests it at y -3: the ground's -4
		// plus half of each height of 1.
		Frames(5, "space");
		var player = GameObject.Find("Player").transform;
		float ground = player.position.y;
		Frames(10, "space");
		Assert.Contains("jump", output.ToString());
		Assert.True(player.position.y > ground + 1);
		output.GetStringBuilder().Clear();
		Frames(1, "space");
		Assert.DoesNotContain("jump", output.ToString());
	}

	[Fact]
	public void CarrotAddsALifePepperResetsAndEnemyTakesTheLast()
	{
		var player = Scene1WithoutWaves(out var waves);
		// A carrot and an enemy that meet far from the player: only the enemy goes.
		Spawn(waves[0], 4);
		// Both items at x 4 overlap and have bodies, so their first Step sends OnCollisionEnter2D
		// to each, far from the player's starting x of -6.
		Spawn(waves[1], 4);
		Frames(1);
		Assert.Contains("carot", output.ToString());
		Assert.Null(GameObject.Find("enemy"));
		Assert.NotNull(GameObject.Find("carot"));
		Frames(30);
		Assert.Equal((2, 1), (player.carot, player.allcarot));
		Assert.Null(GameObject.Find("carot"));
		Spawn(waves[2], -4);
		Frames(5);
		Assert.Equal(1, player.carot);
		Spawn(waves[1], -4.5f);
		Frames(10);
		Assert.False(player.gameObject.activeSelf);
		Assert.Equal("gameover", Application.loadedLevelName);
	}

	[Fact]
	public void MoversGoLeftAndEnemiesSpeedUpWithDistance()
	{
		Scene1WithoutWaves(out var waves);
		Spawn(waves[2], -8);
		Frames(1);
		Assert.True(GameObject.Find("pepper").transform.position.x < -8);
		// A 1-wide box stays in view while |x| < 10.5, so passing -10.5 sends OnBecameInvisible,
		// which needs the pepper seen in view first.
		Frames(10);
		Assert.Null(GameObject.Find("pepper"));
		var distance = GameObject.Find("scorem").GetComponent<score>();
		foreach (var (at, push) in new[] { (99, -500), (100, -600), (150, -700), (250, -750), (400, -800), (1500, -1000) })
		{
			distance.superscore = at;
			Spawn(waves[1], 8);
			Frames(1);
			var enemy = GameObject.Find("enemy");
			// Wave bodies keep the default mass of 1, so one AddForce of push leaves velocity.x at
			// push × 0.02; for example, -500 gives -10.
			Assert.Equal(push * 0.02f, enemy.GetComponent<Rigidbody2D>().velocity.x);
			Object.Destroy(enemy);
			// This frame removes the destroyed enemy, so the next Find gets the new one.
			Frames(1);
		}
	}

	[Fact]
	public void EmitterSpawnsTheNextWaveOnlyWhenTheLastIsEmptyAndWraps()
	{
		Frames(2, "space");
		var emitter = GameObject.Find("Emitter").GetComponent<Emitter>();
		foreach (var (tag, wave) in new[] { ("carot", 0), ("enemy", 1), ("pepper", 2), ("carot", 0) })
		{
			var item = GameObject.Find(tag);
			Frames(3);
			Assert.Equal((1, wave), (emitter.transform.childCount, emitter.currentWave));
			Assert.Same(item, GameObject.Find(tag));
			Object.Destroy(item);
			Frames(2);
		}
		var empty = new GameObject("empty").AddComponent<Emitter>();
		empty.waves = new GameObject[0];
		Frames(2);
		Assert.Equal(0, empty.transform.childCount);
	}

	[Fact]
	public void GameOverShowsTheFinalScoreSharesItAndRestarts()
	{
		var player = Scene1WithoutWaves(out _);
		Frames(1);
		GameObject.Find("scorem").GetComponent<score>().scorem = 250;
		player.allcarot = 3;
		player.carot = 0;
		Frames(2);
		Assert.Contains("gameover", output.ToString());
		Assert.Equal("\t\t\t\t進んだ距離250m\n\t\t\t\t取った人参の数3本\n\t\t\t\t最終スコア310点", Text("scorem"));
		Frames(1, "a");
		Assert.Matches(@"twitter\.com/intent/tweet\?text=\S*310\S*%23gamememo", output.ToString());
		Frames(2, "space");
		Assert.Equal("title", Application.loadedLevelName);
		Assert.Null(GameObject.Find("scorem"));
		Frames(2, "space");
		Assert.Equal("0m\n", Text("scorem"));
		Assert.Equal("残機1", Text("zanki"));
	}
}
