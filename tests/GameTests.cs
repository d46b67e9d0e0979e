/*
 * Drives the scene that Play builds, advancing time through Run commands or direct Engine.Frame
 * calls and checking splash timing, the score, stone drops, player turning and speed, the end and
 * restart of a round, and clouds. The scene lives in statics such as Engine.world, Input.axes and
 * GameManager.instance, so the constructor, which xUnit runs before each test, clears them and
 * rebuilds the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// Each test plays the start's scene from an empty world.
public class GameTests {
	/// <summary>
	/// Matches by name prefix over the whole engine world, so "stone" counts every object from
	/// stone0 to stone3 and any other name starting that way.
	/// </summary>
	public GameTests() {
		GameManager.instance = null; Engine.world.Clear(); Input.axes.Clear();
		Engine.loadScene = Scene; Scene(0);
	}
	static Text Score => GameObject.Find("Score").GetComponent<Text>();
	static GameObject Player => GameObject.Find("player");
	static float Speed => Player.GetComponent<Rigidbody2D>().velocity.magnitude;

	[Fact]
	public void RoundShowsTheSplashThenCountsWholeSeconds() {
		Assert.Single(Named("GameManager"));
		// 0.9 s is 45 frames; the splash is gone after a further 110, and the score then reads 2
		// at 3.1 s.
		Run("wait 0.9");
		Assert.NotNull(GameObject.Find("GGJSplash"));
		Run("wait 2.2");
		Assert.Null(GameObject.Find("GGJSplash"));
		Assert.Equal("Score : 2", Score.text);
	}

	[Fact]
	public void StonesDropInALaneTakeBatu3OnAfter20sAndGoBelow6() {
		var seen = new HashSet<GameObject>();
		for (int f = 0; f < 1500; f++) {
			Engine.Frame(0.02f);
			// HashSet.Add is true only the first time, so each new stone's spawn spot is checked
			// once.
			foreach (var s in Named("stone").Where(seen.Add)) {
				Assert.Equal(5.2f, s.transform.position.y);
				Assert.Contains(s.transform.position.x, new[] { -1f, 1f });
				if (GameManager.instance.Scoring >= 20) Assert.Equal("stone3", s.name);
			}
			Assert.All(Named("stone"), s => Assert.True(s.transform.position.y >= -6.06f));
		}
		// More stones seen than remain proves some were removed.
		Assert.True(seen.Count > Named("stone").Length);
	}

	[Fact]
	public void PlayerTurnsIsHeldBeforePlayAndIsCappedOnlyNearZero() {
		Run("push 0 -10");
		Run("scroll 1");
		Run("wait 0.2");
		Assert.Equal(100, Player.transform.eulerAngles.z, 3);
		// Before play begins, the push leaves the player still.
		Assert.Equal(0, Speed);
		Run("wait 1");
		Run("push 0 -10");
		Run("wait 0.02");
		// One frame after each push the speed reads 2, then 10, matching the maxsped and speed
		// values Scene sets.
		Assert.Equal(2, Speed, 3);
		Run("push 0 -10");
		Run("wait 0.02");
		Assert.Equal(10, Speed, 3);
	}

	[Fact]
	public void FallingOffEndsTheRoundAndAnyKeyRestartsIt() {
		Run("wait 2");
		Run("push 0 -10");
		Run("wait 3.2");
		var end = Score;
		var final = end.text;
		Run("wait 1");
		Assert.Equal(final, end.text);
		Assert.Equal(new Color(1, 0, 0), end.color);
		Assert.Equal(60, end.transform.localPosition.y);
		var gm = Named("GameManager").Single();
		Run("key");
		Assert.Same(gm, Named("GameManager").Single());
		Assert.Single(Named("player"));
		Run("wait 1.9");
		Assert.NotNull(GameObject.Find("GGJSplash"));
		Assert.Equal("Score : 0", Score.text);
		Run("wait 1.2");
		Assert.Equal("Score : 1", Score.text);
	}

	[Fact]
	public void CloudsSpawnOneMoreAtTheCentreAndGoPast20() {
		Run("wait 0.02");
		var first = Named("cloud")[0];
		Assert.Equal(13.29f, Named("cloud")[1].transform.position.x);
		Run("wait 9.8");
		Assert.Equal(3, Named("cloud").Length);
		Run("wait 0.3");
		Assert.DoesNotContain(first, Engine.world);
	}
}
