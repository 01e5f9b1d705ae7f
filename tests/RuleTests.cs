/*
 * Checks edge rules: hex colour parsing, locked or missing challenge levels, long presses or
 * scrolls that must not count as taps, single scoring by a catcher, screen edge bounce, score
 * comment bands and what the destroyer does with each collider.
 */
using System;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Fact]
	public void HexToColorReadsSixOrEightDigitsWithAnyPrefix()
	{
		// Two hex digits per channel over 255, so "37" gives 55/255; eight digits add alpha, and
		// prefixes such as "#", "0x" or a color tag are skipped.
		Assert.Equal(new Color(0x37 / 255f, 0x27 / 255f, 0x4c / 255f), ChangeThemeScript.hexToColor("37274c"));
		Assert.Equal(new Color(1, 0, 0, 128 / 255f), ChangeThemeScript.hexToColor("#FF000080"));
		Assert.Equal(new Color(0, 1, 0), ChangeThemeScript.hexToColor("0x00FF00"));
		Assert.Equal(new Color(0, 0, 1), ChangeThemeScript.hexToColor("<color=0000FF>"));
		Assert.Throws<ArgumentOutOfRangeException>(() => ChangeThemeScript.hexToColor("abc"));
	}

	[Fact]
	public void LockedOrMissingChallengeLevelsSpawnNothing()
	{
		Launch();
		GameObject level = Manager.currentGame;
		// Level 2 is locked on a fresh save, so starting it keeps the current level and panel;
		// challenge 4 changes the panel but spawns no level.
		Run("call Level2 startLevel", "frames 1");
		Assert.True(Shows("PlayGame"));
		Assert.Same(level, Manager.currentGame);
		Manager.setupChallenge(4);
		Run("frames 1");
		Assert.True(Shows("ChallengesPlaying"));
		Assert.Same(level, Manager.currentGame);
	}

	[Fact]
	public void LongPressOrScrollPicksNoModeAndBuysNoBall()
	{
		PlayerPrefs.SetInt("stars", 100);
		Launch();
		// A press held 30 frames before release, or one where scrolling started, selects no mode
		// and buys no ball.
		Run("call GameManager OpenGameModes", "press Insane", "frames 30", "up Insane");
		Run("press Insane", "call Insane StartedScrolling", "up Insane");
		Assert.Equal(GameManagerSlingshot.GameMode.Casual, Manager.GetGameMode());
		Assert.True(Shows("GameModes"));
		Run("call GameManager EnterShop", "frames 1", "press Ball1", "frames 30", "call Ball1 ClickedUI");
		Run("press Ball1", "call Ball1 StartedScrolling", "call Ball1 ClickedUI");
		Assert.Equal(100, Manager.getStars());
		Assert.Equal(0, PlayerPrefs.GetInt("ball1"));
	}

	[Fact]
	public void ACatcherScoresOnlyTheFirstTime()
	{
		Launch();
		BallCatcher catcher = Obj("StartSegment/Catcher").GetComponent<BallCatcher>();
		BallMovement ball = Ball.GetComponent<BallMovement>();
		// Catching, releasing and catching again in the start catcher must leave the score at 0.
		catcher.CatchBall(ball);
		catcher.ReleaseBall();
		catcher.CatchBall(ball);
		Run("frames 2");
		Assert.Equal(0, Manager.score);
		Assert.Equal("0", TextOf("RunScore"));
	}

	[Fact]
	public void ScreenEdgesKeepTheBallIn()
	{
		Launch();
		// Dragging to the right edge sends the ball into the edge collider; it should stay within
		// x ±4.5 and still be moving right after 30 frames.
		Drag(1080, 480);
		Run("frames 30");
		Assert.InRange(Ball.transform.position.x, -4.5f, 4.5f);
		Assert.True(Ball.GetComponent<Rigidbody2D>().velocity.x > 0);
	}

	[Fact]
	public void ScoreCommentFollowsTheBandsOfTheBest()
	{
		PlayerPrefs.SetInt("Casual", 100);
		Launch();
		Manager.SetupScoreScreen();
		UpdateScoreText text = Obj("FinalScore").GetComponent<UpdateScoreText>();
		// With a best of 100 each score falls into a band: above 100 is a new best and lights the
		// star, 91 to 100 is close, and lower scores get weaker comments.
		foreach (var (score, comments) in new[] { (101, "new high score!|you beat your best!"), (91, "so close!"), (90, "almost there!"),
			(75, "not bad!"), (41, "keep going!|halfway there!"), (40, "try again!|you can do better!") })
		{
			Manager.score = score;
			text.AnimateScore();
			Assert.Contains(TextOf("Comment"), comments.Split('|'));
			Assert.Equal(score > 100, text.highScoreStar.activeSelf);
		}
	}

	[Fact]
	public void TheDestroyerEndsTheRunOnThePlayerAndRemovesAnythingElse()
	{
		Launch();
		DestroyerScript destroyer = Obj("Destroyer").GetComponent<DestroyerScript>();
		GameObject segment = Obj("StartSegment");
		// A non-player collider such as the catcher removes its segment and leaves the run going;
		// the ball's collider ends the run and also destroys the destroyer.
		Engine.Call(destroyer, "OnTriggerEnter2D", Obj("StartSegment/Catcher").GetComponent<Collider2D>());
		Run("frames 1");
		Assert.True(segment == null);
		Assert.True(Shows("PlayGame"));
		Engine.Call(destroyer, "OnTriggerEnter2D", Ball.GetComponent<Collider2D>());
		Run("frames 1");
		Assert.True(Shows("ScoreScreen"));
		Assert.True(destroyer == null);
	}
}
