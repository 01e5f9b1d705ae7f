/*
 * Seeds PlayerPrefs or sets manager fields, launches the scene through GameTest, drives it with
 * host commands, then checks on-screen text, saved keys, panels, sounds and reported scores. Each
 * test starts from emptied PlayerPrefs and a reset engine, so nothing carries over between tests
 * except what a test itself saves before a second Launch or Scene.Build. A test also fails in
 * Dispose when any script callback threw during the run.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class JobTests : GameTest
{
	[Fact]
	public void LaunchRestoresWhatWasSaved()
	{
		// Keys are written before Launch so the scene's startup code reads them on its first
		// frames; "theme" 0 is the light theme, whose background is eaeaea as the theme test also
		// checks.
		foreach (var (key, value) in new[] { ("stars", 12), ("GameMode", 2), ("Insane", 7), ("theme", 0), ("SoundsOn", 0), ("CurrentBall", 1), ("ball1", 1) })
			PlayerPrefs.SetInt(key, value);
		Launch();
		Assert.Equal(12, Manager.getStars());
		Assert.Equal("12", TextOf("Stars"));
		Assert.Equal(GameManagerSlingshot.GameMode.Insane, Manager.GetGameMode());
		Assert.Equal("high score" + Environment.NewLine + "7", TextOf("HighScore"));
		Assert.Equal(ChangeThemeScript.hexToColor("eaeaea"), Obj("UICamera").GetComponent<Camera>().backgroundColor);
		Assert.False(SoundScript.isSoundOn());
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(1, BuyBallsShop.instance.getCurrentBall().ballID);
		Assert.Equal(1, PlayerPrefs.GetInt("level0"));
		Assert.True(Manager.isConnectedToGoogleServices);
		Assert.True(Advertisement.IsReady("video"));
		Assert.True(Played("music"));
		// The leaderboard status text only becomes valid after startup work that runs over later
		// frames, hence the 125-frame wait.
		Run("frames 125");
		Assert.StartsWith("Leaderboard data valid: True", Obj("LeaderboardStatus").GetComponent<GUIText>().text);
	}

	[Fact]
	public void EndlessRunFlingsTheBallIntoACatcherAndOn()
	{
		Launch();
		// Dragging to (540, 200) flings the ball; after 60 frames it should sit in a catcher,
		// kinematic, with the camera rig risen above y 4 but no point scored yet.
		Drag(540, 200);
		Assert.True(Shows("IsPlaying"));
		Assert.True(CameraFollow.isCameraRunning);
		Run("frames 60");
		Assert.Equal(0, Manager.score);
		Assert.Equal("0", TextOf("RunScore"));
		Assert.True(Ball.GetComponent<Rigidbody2D>().isKinematic);
		Assert.True(Obj("CameraRig").transform.position.y > 4);
		// A tap releases the caught ball: it leaves kinematic mode at a speed above 10 and the
		// track has built at least two segments.
		Run("tap", "frames 2");
		Assert.False(Ball.GetComponent<Rigidbody2D>().isKinematic);
		Assert.True(Ball.GetComponent<Rigidbody2D>().velocity.magnitude > 10);
		Assert.True(Obj("Track").transform.childCount >= 2);
	}

	[Fact]
	public void FallingOffTheBottomEndsTheRunOnTheScoreScreen()
	{
		// The saved Casual best is 4, so the finished run should beat it and store 5 as the new
		// best.
		PlayerPrefs.SetInt("Casual", 4);
		Launch();
		Drag(540, 440);
		Manager.incrementScore(6);
		Manager.StarsOnThisRun = 3;
		// The ball falls out of the bottom within 150 frames, which ends the run and destroys the
		// level object; Unity's overloaded == reports a destroyed object as null.
		Run("frames 150");
		Assert.True(Shows("ScoreScreen"));
		Assert.True(Manager.currentGame == null);
		Assert.True(Obj("NewRecord").activeSelf);
		Assert.Contains(TextOf("Comment"), new[] { "new high score!", "you beat your best!" });
		Assert.Equal(5, PlayerPrefs.GetInt("Casual"));
		// The score text animates, so its final "5" and the banked 3 stars are only checked 200
		// frames later.
		Run("frames 200");
		Assert.Equal("5", TextOf("FinalScore"));
		Assert.Equal(3, Manager.getStars());
		Assert.Equal("3", TextOf("Stars"));
		// RestartGame submits the run's score to the Casual leaderboard and spawns a fresh Casual
		// level.
		Run("call GameManager RestartGame", "frames 2");
		Assert.Equal(new long[] { 5 }, Social.scores["LEADERBOARD_ID_CASUAL"]);
		Assert.True(Shows("PlayGame"));
		Assert.Equal("LevelCasual(Clone)", Manager.currentGame.name);
	}

	[Fact]
	public void GameModesShowTheirBestAndAQuickTapPicksOne()
	{
		PlayerPrefs.SetInt("Hard", 3);
		Launch();
		// A saved Hard best of 3 should appear zero-padded to three digits as "003"; the Current
		// marker sits on Casual, the default mode, using the selected ball's sprite.
		Run("call GameManager OpenGameModes", "frames 1");
		Assert.True(Shows("GameModes"));
		Assert.Equal("Hard", TextOf("Hard/ModeText"));
		Assert.Equal("003", TextOf("Hard/BestNumber"));
		Assert.True(Obj("Casual/Current").activeSelf);
		Assert.False(Obj("Hard/Current").activeSelf);
		Assert.Same(BuyBallsShop.instance.getCurrentBall().ballSprite, Obj("Casual/Current").GetComponent<Image>().sprite);
		// A press followed at once by a release counts as a tap, which selects Hard (saved as
		// GameMode 1) and starts its level.
		Run("press Hard", "up Hard", "frames 2");
		Assert.Equal(GameManagerSlingshot.GameMode.Hard, Manager.GetGameMode());
		Assert.Equal(1, PlayerPrefs.GetInt("GameMode"));
		Assert.True(Shows("PlayGame"));
		Assert.Equal("LevelHard(Clone)", Manager.currentGame.name);
	}

	[Fact]
	public void ShopBuysSelectsAndRemembersBalls()
	{
		// With 120 stars, buying Ball1 at cost 50 leaves 70, marks it owned and selected, and
		// moves the InUse marker from Ball0.
		PlayerPrefs.SetInt("stars", 120);
		Launch();
		Run("call GameManager EnterShop", "frames 1");
		Assert.Equal("50", TextOf("Ball1/Cost"));
		Assert.True(Obj("Ball0/InUse").activeSelf);
		Run("press Ball1", "call Ball1 ClickedUI", "frames 30");
		Assert.Equal(70, Manager.getStars());
		Assert.Equal(1, PlayerPrefs.GetInt("ball1"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentBall"));
		Assert.True(Obj("Ball1/InUse").activeSelf);
		Assert.False(Obj("Ball0/InUse").activeSelf);
		Assert.True(Played("buyNewBall"));
		Assert.True(Obj("Ball1").transform.childCount > 6);
		// Ball3 costs more than the 70 left, so clicking it spends nothing and plays the
		// startButton clip instead of buyNewBall.
		Run("press Ball3", "call Ball3 ClickedUI");
		Assert.Equal(70, Manager.getStars());
		Assert.True(Played("startButton"));
		// Ball0 is already owned, so choosing it only changes CurrentBall back to 0 without
		// spending stars.
		Run("press Ball0", "call Ball0 ClickedUI");
		Assert.Equal(0, PlayerPrefs.GetInt("CurrentBall"));
		Assert.Equal(70, Manager.getStars());
		Run("key Escape");
		Assert.True(Shows("PlayGame"));
		Assert.False(Obj("Canvas/ShopPanel").activeSelf);
		Assert.NotNull(Manager.currentGame);
		// Relaunching with CurrentBall 1 checks that the shop restores the selected ball from
		// PlayerPrefs, here the one costing 50.
		PlayerPrefs.SetInt("CurrentBall", 1);
		Launch();
		Assert.Equal(50, BuyBallsShop.instance.getCurrentBall().cost);
	}

	[Fact]
	public void OnlyBankedStarsAreSpent()
	{
		Launch();
		// addStar writes the run's stars to the "stars" key at once, yet payStars(1) still fails
		// because those stars are not banked until UpdateStarsLevelComplete.
		Manager.addStar();
		Manager.addStar();
		Assert.Equal(2, PlayerPrefs.GetInt("stars"));
		Assert.False(Manager.payStars(1));
		Manager.UpdateStarsLevelComplete();
		Assert.Equal(2, Manager.getStars());
		// A payment larger than the bank fails and leaves the balance unchanged; paying exactly
		// the balance succeeds and leaves 0.
		Assert.False(Manager.payStars(3));
		Assert.Equal(2, Manager.getStars());
		Assert.True(Manager.payStars(2));
		Assert.Equal(0, PlayerPrefs.GetInt("stars"));
		// With the key "ds" set to 42, a further addStar is expected to leave StarsOnThisRun at 2.
		PlayerPrefs.SetInt("ds", 42);
		Manager.addStar();
		Assert.Equal(2, Manager.StarsOnThisRun);
	}

	[Fact]
	public void RewardedAdGivesThirtyStarsAndStartsTheCooldown()
	{
		Launch();
		// The ad button only appears on the score screen, so it is set up before the rewarded ad
		// is shown.
		Manager.SetupScoreScreen();
		Run("frames 1");
		Assert.True(Obj("AdButton").activeSelf);
		Run("call Ads ShowRewardedAd", "frames 40");
		Assert.Equal(30, Manager.getStars());
		Assert.Equal("30", TextOf("Stars"));
		Assert.False(Obj("AdOffer/AdButton").activeSelf);
		// 85 * 60 is 5100 frames; after that wait the cooldown has ended and the button shows
		// again.
		Run("frames " + 85 * 60);
		Assert.True(Obj("AdButton").activeSelf);
		// Skipped and Failed results must add no stars, so the balance stays at the 30 from the
		// completed ad.
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
		{
			Advertisement.nextResult = result;
			Run("call Ads ShowRewardedAd", "frames 40");
			Assert.Equal(30, Manager.getStars());
		}
	}

	[Fact]
	public void InterstitialWaitsThreeGamesAndTheGapAndHonoursNoAds()
	{
		Launch();
		// Each call sets a nonzero score, restarts, and returns how many interstitials were shown
		// by that restart, 0 or 1.
		Func<int> newGameAfterRun = () =>
		{
			int before = Advertisement.shown.Count;
			Manager.score = 1;
			Run("call GameManager RestartGame");
			return Advertisement.shown.Count - before;
		};
		Run("call GameManager EnterShop");
		// Waiting in the shop at time scale 20 for 900 frames pushes game time past 280 seconds,
		// so the time gap since launch is met and only the three-game count still holds ads back.
		Time.timeScale = 20;
		Run("frames 900");
		Assert.True(Time.time > 280);
		Assert.Equal(0, newGameAfterRun() + newGameAfterRun() + newGameAfterRun());
		// The fourth finished game shows one interstitial; the next four show none because the
		// counters start over after an ad.
		Assert.Equal(1, newGameAfterRun());
		Assert.Equal(0, newGameAfterRun() + newGameAfterRun() + newGameAfterRun() + newGameAfterRun());
		Run("call GameManager EnterShop");
		Time.timeScale = 20;
		Run("frames 600");
		// The time gap has passed again, but with the key "noa" set no interstitial is shown.
		PlayerPrefs.SetInt("noa", 42);
		Assert.Equal(0, newGameAfterRun());
	}

	[Fact]
	public void ThemeChangesColoursAndIsSaved()
	{
		Launch();
		// The theme starts as dark here, so changeTheme switches it to light (0), recolouring the
		// player material, camera background, blocker and obstacle images.
		Run("call GameManager OpenOptions", "call Theme changeTheme", "frames 1");
		Assert.Equal(0, PlayerPrefs.GetInt("theme"));
		Assert.Equal("light", TextOf("ThemeLabel"));
		Assert.Equal(ChangeThemeScript.hexToColor("00F1FF"), ChangeThemeScript.instance.GetPlayerMaterial().color);
		Assert.Equal(ChangeThemeScript.hexToColor("eaeaea"), Obj("UICamera").GetComponent<Camera>().backgroundColor);
		Assert.Equal(ChangeThemeScript.hexToColor("eaeaea"), Obj("BlockerImage").GetComponent<Image>().color);
		Assert.Equal(ChangeThemeScript.hexToColor("37274c"), Obj("ObstacleImage").GetComponent<Image>().color);
		Run("call Theme changeThemeBackwards", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("theme"));
		Assert.Equal("dark", TextOf("ThemeLabel"));
		// Stepping backwards twice returns to light; after a restart the newly built level's
		// TrailBlocker takes the light background colour too.
		Run("call Theme changeThemeBackwards", "call GameManager RestartGame", "frames 2");
		Assert.Equal(0, PlayerPrefs.GetInt("theme"));
		Assert.Equal(ChangeThemeScript.hexToColor("eaeaea"), Obj("TrailBlocker").GetComponent<SpriteRenderer>().color);
	}

	[Fact]
	public void SoundToggleMutesAndIsSaved()
	{
		Launch();
		Run("call GameManager OpenOptions", "frames 1");
		Assert.Equal("on", TextOf("SoundState"));
		// The vibration stub records each call, so clearing it first lets the test expect exactly
		// one 20 ms buzz from the toggle.
		Vibration.calls.Clear();
		Run("call Options toggleSound");
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundsOn"));
		Assert.Equal("off", TextOf("SoundState"));
		Assert.True(Played("click"));
		Assert.Equal(new long[] { 20 }, Vibration.calls);
		Run("call Options toggleSound");
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("on", TextOf("SoundState"));
		// The third toggle turns sound off again; the scene is then rebuilt without Launch, so
		// PlayerPrefs and the static toggle are not reset and startup must read the saved off
		// state.
		Run("call Options toggleSound");
		Engine.Reset();
		Scene.Build();
		Run("frames 2");
		Assert.False(SoundScript.isSoundOn());
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("SoundsOn"));
	}

	[Fact]
	public void PauseStopsTimeAndResumesAtTheSameScale()
	{
		Launch();
		Run("up PlayButton", "frames 1");
		// The pause must remember this custom scale rather than a fixed 1, and Time.time must not
		// advance while paused.
		Time.timeScale = 1.3f;
		Run("call Pause TogglePause", "frames 10");
		float paused = Time.time;
		Run("frames 10");
		Assert.Equal(paused, Time.time);
		Assert.Equal("play", Obj("Pause").GetComponent<Image>().sprite.name);
		Run("call Pause TogglePause");
		Assert.Equal(1.3f, Time.timeScale);
		Assert.Equal("pause", Obj("Pause").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void ChallengesUnlockAndScore()
	{
		Launch();
		// Only level 1 is unlocked on a fresh save; level 2 shows "locked" until a challenge is
		// won.
		Assert.Equal("level 1", TextOf("Level1"));
		Assert.Equal("locked", TextOf("Level2"));
		Run("call Level1 startLevel", "frames 2");
		Assert.Equal("Challenge1(Clone)", Manager.currentGame.name);
		Manager.incrementBonus(4);
		Drag(540, 200);
		// About one second passes between the drag and wonChallenge, so the timer reads 0.9 to 1.1
		// and the score is expected to be 54 minus three times that time, about 51.
		Run("frames 60", "call GameManager wonChallenge", "frames 60");
		Assert.True(Shows("CompletedChallenge"));
		Assert.InRange(Manager.getTime(), 0.9, 1.1);
		Assert.Equal(54 - 3 * Manager.getTime(), Manager.getChallengesScore(), 3);
		// The leaderboard gets the score times 1000 truncated to a long, so 51.0 would be sent as
		// 51000.
		long reported = (long)(Manager.getChallengesScore() * 1000);
		Assert.Equal(new[] { reported }, Social.scores["LEADERBOARD_ID_CHALLENGE1"]);
		Run("down ChallengeHighscore");
		Assert.Contains("Leaderboard LEADERBOARD_ID_CHALLENGE1: " + reported, output.ToString());
		Run("call GameManager setupNextChallenge false", "frames 1");
		Assert.Equal("Challenge2(Clone)", Manager.currentGame.name);
		// With true the current challenge is kept, so Challenge2 stays loaded.
		Run("call GameManager setupNextChallenge true", "frames 1");
		Assert.Equal("Challenge2(Clone)", Manager.currentGame.name);
		Run("call GameManager backToEndlessStartScreen", "frames 40");
		Assert.Equal("level 2", TextOf("Level2"));
	}

	[Fact]
	public void GooglePlaySignsOutAndInAndReportsEachModesRun()
	{
		Launch();
		Run("call GameManager OpenOptions", "frames 1");
		// LogoutGooglePlay toggles the connection, so the account button alternates between Logout
		// and Login.
		Assert.Equal("Logout", TextOf("AccountText"));
		Run("call GameManager LogoutGooglePlay", "frames 1");
		Assert.Equal("Login", TextOf("AccountText"));
		Run("call GameManager LogoutGooglePlay", "frames 1");
		Assert.Equal("Logout", TextOf("AccountText"));
		// The HighScores button reports the saved Casual best of 5 to its leaderboard and prints
		// it.
		Run("call OptionsBack ChangeView", "call GameManager backToEndlessStartScreen", "frames 40", "up HighScores");
		Assert.Contains(5, Social.scores["LEADERBOARD_ID_CASUAL"]);
		Assert.Contains("Leaderboard LEADERBOARD_ID_CASUAL: ", output.ToString());
		// Endless runs are reported to no leaderboard, while a Jump run's score of 9 goes to the
		// Jump board on restart.
		Manager.SetGameMode(GameManagerSlingshot.GameMode.Endless);
		Manager.score = 9;
		Run("call GameManager RestartGame");
		Assert.DoesNotContain(Social.scores.Values, s => s.Contains(9));
		Manager.SetGameMode(GameManagerSlingshot.GameMode.Jump);
		Manager.score = 9;
		Run("call GameManager RestartGame");
		Assert.Equal(new long[] { 9 }, Social.scores["LEADERBOARD_ID_JUMP"]);
	}

	[Fact]
	public void MenuNavigationShowsPanelsAndBackToEndlessStartsANewGame()
	{
		Launch();
		GameObject first = Manager.currentGame;
		Run("call GameManager OpenOptions", "frames 1");
		Assert.True(Shows("Options"));
		// Opening a menu destroys the running level.
		Assert.True(first == null);
		Run("call OptionsBack ChangeView");
		Assert.True(Shows("Endless"));
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// In landscape the way back to endless fades to full black within 10 frames, forces
		// portrait, starts a new game, then fades back to clear.
		Run("call GameManager backToEndlessStartScreen", "frames 10");
		Assert.Equal(1, Obj("Fade").GetComponent<Image>().color.a);
		Run("frames 30");
		Assert.Equal(ScreenOrientation.Portrait, Screen.orientation);
		Assert.True(Shows("PlayGame"));
		Assert.NotNull(Manager.currentGame);
		Assert.Equal(0, Obj("Fade").GetComponent<Image>().color.a);
	}

	[Fact]
	public void VersionButtonOpensTheStorePage()
	{
		Launch();
		Run("call GameManager OpenOptions", "call Version PressedVersionButton");
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", output.ToString());
		Assert.True(Played("click"));
	}

	[Fact]
	public void SegmentsFollowTheirStrategies()
	{
		Launch();
		Transform track = Obj("Track").transform;
		// Only children carrying an ObstacleSpawnStrategy count as segments; other track children
		// are skipped.
		var segments = Enumerable.Range(0, track.childCount).Select(i => track.GetChild(i)).Where(t => t.GetComponent<ObstacleSpawnStrategy>() != null).ToList();
		Assert.True(segments.Count >= 2);
		for (int i = 1; i < segments.Count; i++)
			Assert.Equal(9, segments[i].localPosition.y - segments[i - 1].localPosition.y, 3);
		foreach (Transform s in segments)
		{
			if (s.GetComponent<UpAndDownObstacle>() != null)
				Assert.Equal(2.5f, Math.Abs(s.localPosition.x));
			else
			{
				Assert.Equal(0, s.localPosition.x);
				Assert.Single(s.GetComponentInChildren<ChooseAVariation>().Variations, v => v.activeSelf);
			}
		}
	}

	[Fact]
	public void JumpersAndBarsFlipWithTheScore()
	{
		Launch();
		AlternateOnScore jumpers = UnityEngine.Object.FindObjectsOfType<AlternateOnScore>()[0];
		// The score change alone does not flip the static flag; the swap is expected only on the
		// next frame.
		Manager.incrementScore(1);
		Assert.False(AlternateOnScore.alternate);
		Run("frames 1");
		bool odd = jumpers.jumpers_odd[0].gameObject.activeSelf;
		Assert.NotEqual(odd, jumpers.jumpers_even[0].gameObject.activeSelf);
		Manager.incrementScore(1);
		Run("frames 1");
		Assert.Equal(!odd, jumpers.jumpers_odd[0].gameObject.activeSelf);
		foreach (JumperObstacle j in jumpers.GetComponentsInChildren<JumperObstacle>(true))
			Assert.InRange(j.transform.localPosition.x, ScreenEdgeColliders.x_min - 3.2f, ScreenEdgeColliders.x_max + 3.2f);
	}

	[Fact]
	public void DecorationsMove()
	{
		Launch();
		GenerateLevel generator = Obj("Generator").GetComponent<GenerateLevel>();
		LineHinges[] lines;
		// Blocks are generated one at a time until at least two line hinges exist, stepping a
		// frame after each so new objects start.
		while ((lines = UnityEngine.Object.FindObjectsOfType<LineHinges>()).Length < 2) { generator.genBlock(); Run("frames 1"); }
		foreach (LineHinges l in lines)
		{
			Assert.Equal(l.lineHinges[0].transform.position, l.GetComponent<LineRenderer>().positions[0]);
			Assert.Equal(l.lineHinges[1].transform.position, l.GetComponent<LineRenderer>().positions[1]);
		}
		Run("frames 10");
		Transform spinner = UnityEngine.Object.FindObjectsOfType<Rotate>()[0].transform;
		Transform loot = UnityEngine.Object.FindObjectsOfType<RotateTimeObject>()[0].transform;
		Quaternion lootBefore = loot.rotation;
		float spin = spinner.eulerAngles.y, sunSpeed = Obj("Sun").GetComponent<RotateGameobject>().rotationSpeed;
		Run("frames 30");
		// Adding 360 before the modulo keeps the angle difference positive across the wrap; the
		// spinner should turn 50 degrees over 30 frames, checked to one decimal place.
		Assert.Equal(50, (spinner.eulerAngles.y - spin + 360) % 360, 1);
		Assert.NotEqual(lootBefore.w, loot.rotation.w);
		Assert.NotEqual(sunSpeed, Obj("Sun").GetComponent<RotateGameobject>().rotationSpeed);
		LineHinges line = UnityEngine.Object.FindObjectsOfType<LineHinges>()[0];
		Assert.False(line.GetComponent<MeshRenderer>().enabled);
		// incrementScore is expected to return 1 the first time and 0 after that.
		Assert.Equal(1, line.incrementScore());
		Assert.Equal(0, line.incrementScore());
		GameObject playButton = Obj("PlayButton");
		Run("down PlayButton");
		// Pressing swaps in the pressed texture and disables the animator; releasing restores idle
		// and starts play.
		Assert.Equal("pressed", playButton.GetComponent<GUITexture>().texture.name);
		Assert.False(playButton.GetComponent<Animator>().enabled);
		Run("up PlayButton");
		Assert.Equal("idle", playButton.GetComponent<GUITexture>().texture.name);
		Assert.True(Shows("IsPlaying"));
		Manager.SetupScoreScreen();
		Run("frames 40");
		SpriteRenderer defeat = Obj("Defeat").GetComponent<SpriteRenderer>();
		// After 40 frames the defeat sprite has faded below zero alpha and grown past twice its
		// size.
		Assert.True(defeat.color.a < 0 && defeat.transform.localScale.x > 2);
		// removeSun is expected to have destroyed SunAnchor within 501 frames.
		Run("call SunAnchor removeSun", "frames 501");
		Assert.Null(GameObject.Find("SunAnchor"));
	}

	[Fact]
	public void LegacyScoreMenuSavesANewBest()
	{
		PlayerPrefs.SetInt("highscore", 4);
		Launch();
		Manager.score = 6;
		Manager.SetupScoreScreen();
		// The old best is shown before the new score of 6 is saved as highscore.
		Assert.Equal("BEST: " + Environment.NewLine + "4", Obj("Best").GetComponent<GUIText>().text);
		Assert.Equal("SCORE: " + Environment.NewLine + "6", Obj("LastScore").GetComponent<GUIText>().text);
		Assert.Contains(Obj("Message").GetComponent<GUIText>().text, new[] { "AWESOME!", "NICE!", "CONGRATS!", "NEW HIGHSCORE!" });
		Assert.Equal(6, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void LogOverlayGetsEveryGuiPass()
	{
		Launch();
		Debug.Log("hello");
		Run("frames 1");
		Reporter reporter = Obj("Reporter").GetComponent<Reporter>();
		Assert.Contains("hello", reporter.logs);
		// Every GUI pass should draw all log lines, so the shown count matches the log count.
		Assert.Equal(reporter.logs.Count, reporter.shownLines);
	}
}
