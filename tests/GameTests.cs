/*
 * Drives whole rounds through Program's helpers and checks the scene, the drawn GUI styles and the
 * console log. The constructor sends console output into a StringWriter and seeds a saved high
 * score of 10 before Build. That order lets GameManagerScript.Awake read 10 into iHighScore.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Program;

// one class: the stand-in's state is static
public class GameTests
{
	System.IO.StringWriter log = new();

	public GameTests()
	{
		System.Console.SetOut(log);
		PlayerPrefs.SetInt("HighScore", 10);
		Build();
	}

	static GameManagerScript Gm => GameManagerScript.GetInstance();
	static WallScript[] Walls() => Object.scene.SelectMany(g => g.comps).OfType<WallScript>().ToArray();
	/// <summary>
	/// Splitting gives one more piece than there are matches: "a x a" split on "a" gives three
	/// pieces, so 2.
	/// </summary>
	int Count(string sz) => log.ToString().Split(sz).Length - 1;
	static void Frames(int n) { while (n-- > 0) Application.Frame(); }

	[Fact]
	public void WallsScoreOnceAndStopOnHit()
	{
		Frames(1);
		Assert.Empty(Walls());
		Gm.bProlouge = false;
		var seen = Walls().ToHashSet();
		// The 600 frames advance Time.time by 12 seconds, and every wall seen on any frame is
		// collected.
		for (int i = 0; i < 600; i++, seen.UnionWith(Walls())) Application.Frame();
		Assert.Equal(8, seen.Count);
		Assert.Equal(seen.Count(w => w.transform.position.x < -3.5f), Gm.iScore);
		Assert.Equal(seen.Count(w => w.transform.position.x > -10), Walls().Length);
		Round(0);
		var arrayPos = Walls().Select(w => w.transform.position).ToArray();
		Frames(99);
		// Once Round(0) has registered a hit, 99 more frames must leave every wall where it
		// stopped.
		Assert.Equal(arrayPos, Walls().Select(w => w.transform.position));
	}

	[Fact]
	public void ResultScreenAndDialogs()
	{
		Assert.Empty(GUI.drawn);
		Round(12);
		// 12 beats the seeded 10, and only then do "New" and "ShareButton" appear; compare the
		// Round(1) list below.
		Assert.Equal(new[] { "ResultBoard", "New", "ShareButton", "HighScore", "_1", "_2", "Score", "_1", "_2", "StartButton", "RankingButton" }, GUI.drawn);
		Assert.Equal("UI", GameObject.Find("StopGameBackGround").GetComponent<SpriteRenderer>().sortingLayerName);
		Click("ShareButton");
		Frames(1);
		Assert.Empty(GUI.drawn);
		Assert.Equal(1, Count("someScreenshot.png"));
		Assert.Equal(1, Count("12 reported to testLeaderBoard"));
	}

	[Fact]
	public void RankingSignsInReportsAndShows()
	{
		Round(1);
		Assert.Equal(new[] { "ResultBoard", "HighScore", "_1", "_0", "Score", "_1", "StartButton", "RankingButton" }, GUI.drawn);
		Click("RankingButton");
		Click("RankingButton");
		Assert.Equal(1, Count("signing in"));
		// The reported value is 10, the high score, not the round's score of 1.
		Assert.Equal(2, Count("score 10 reported to testLeaderBoard"));
		Assert.Equal(2, Count("shown: testLeaderBoard"));
	}

	[Fact]
	public void StartButtonPlaysAgain()
	{
		Round(11);
		Click("StartButton");
		Frames(1);
		Assert.Equal(1, Count("sound: ok"));
		// 11 beat 10 and was saved, so the reloaded manager reads it back while score and prologue
		// start over.
		Assert.Equal((0, true, 11), (Gm.iScore, Gm.bProlouge, Gm.iHighScore));
		Assert.Empty(Walls());
		Assert.Equal(new[] { "ExchangerPlugin", "DirectTapPlugin" }, Object.scene.Where(g => g.bKeep).Select(g => g.name));
	}
}
