/*
 * Runs the slingshot game as a singleton reached through instance: it keeps the star balance and
 * per-mode high scores in PlayerPrefs, switches menus through UIManager, spawns levels and reports
 * scores to Google Play Games. setupNewGame uploads the last score, resets the run state and
 * spawns the prefab that DetermineGameToSpawn picks from nextToSpawnPrefab. setupChallenge and
 * prepareToStartNewGame set that field before calling it. StartGame then starts the camera and
 * Update's timer, and wonChallenge turns that time into a challenge score.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;



public class GameManagerSlingshot : MonoBehaviour {
	/// <summary>
	/// A mode's int value indexes Levels and is what the "GameMode" pref stores, while its name is
	/// the high-score key, so reordering or renaming members changes saved data and spawned levels.
	/// </summary>
	public enum GameMode { Casual, Hard, Insane, MLG, Orbit, Jump, Endless }

	public bool isCamPaused;
	/// <summary>
	/// Banked star total, loaded from and written back to the "stars" pref; stars collected in the
	/// current run stay in StarsOnThisRun until UpdateStarsLevelComplete adds them.
	/// </summary>
	int stars=0;
	[HideInInspector]
	public int StarsOnThisRun;
	
	public static GameManagerSlingshot instance;
	public Text scoreGUI, highScore;
	public GameObject endlessGamesPrefab;
	public GameObject[] Levels;

	GameObject nextToSpawnPrefab;
	public GameObject[] challenges;



	public GameObject currentGame;
	public GameMode gameMode;
	public int score=-1;
	public GameObject testLevel;
	public GameObject Shop,gameModes;

	private float time=0;
	private int playedGamesCountForAds=0; // ads appears after 3 tries

	public GUIText gui;
	private int bonus;

	/// <summary>
	/// Deducts and saves only when the balance covers the price; with 10 stars, a price of 12
	/// returns false and leaves everything unchanged.
	/// </summary>
	public bool payStars(int price){
		if (price<=stars) {
			stars-=price;
			PlayerPrefs.SetInt("stars",stars);
			return true;
		}
		return false;
	}

	public void addStar(){
		StarsOnThisRun++;

		// A "ds" pref equal to 42 makes each pickup count twice.
		if (PlayerPrefs.GetInt ("ds") == 42) {
			StarsOnThisRun++;
		}

		// The saved value includes unbanked run stars, but the stars field itself stays unchanged
		// until UpdateStarsLevelComplete.
		PlayerPrefs.SetInt ("stars", stars + StarsOnThisRun);

	}

	public void UpdateStarsLevelComplete(){
		stars+=StarsOnThisRun;
		StarsOnThisRun=0;
		PlayerPrefs.SetInt ("stars", stars);
	}


	public int getStars(){
		return stars;
	}

	public static bool hasGameStarted(){
		return CameraFollow.isCameraRunning;
	}

	void Awake(){
		StarsOnThisRun = 0;
		stars=PlayerPrefs.GetInt ("stars");

		nextToSpawnPrefab = testLevel;
		// An absent key reads as 0, which casts to Casual.
		gameMode= (GameMode)PlayerPrefs.GetInt ("GameMode"); 
		instance=this;
		score=-1;

		GooglePlayGames.PlayGamesPlatform.Activate();
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		isConnectedToGoogleServices = ConnectToGooglePlayServices ();

		setHighscoreText ();
		// Sets "level0" to 1 on every launch; wonChallenge writes "level" plus the won challenge's
		// number.
		PlayerPrefs.SetInt("level"+0,1);

	}
	void Start(){
		StartCoroutine (ShowLeaderboardStatus());
	}
	/// <summary>
	/// Every two seconds, without end, requests the 100 player-centered all-time public MLG scores
	/// and writes their validity and counts into gui.
	/// </summary>
	IEnumerator ShowLeaderboardStatus(){
		while(true){
			yield return new WaitForSeconds (2);
			GooglePlayGames.PlayGamesPlatform.Instance.LoadScores (
				"LEADERBOARD_ID_MLG", GooglePlayGames.BasicApi.LeaderboardStart.PlayerCentered,
				100, GooglePlayGames.BasicApi.LeaderboardCollection.Public, GooglePlayGames.BasicApi.LeaderboardTimeSpan.AllTime, (data) => {
					gui.text="Leaderboard data valid: " + data.Valid;
					gui.text+="\n approx:" + data.ApproximateCount + " have " + data.Scores.Length;
				}
			);
		}
	}
	void setHighscoreText(){
		// Reads the high score stored under the mode's enum name, the same key that GetHighScore
		// and SetNewHighScoreIfBeaten use, defaulting to 0.
		highScore.text="high score"+Environment.NewLine+PlayerPrefs.GetInt (""+gameMode);
	}
	public void SetGameMode(GameMode mode){
		gameMode = mode;
		PlayerPrefs.SetInt ("GameMode",(int)gameMode);
	}
	public GameMode GetGameMode(){
		return gameMode;
	}

	/// <summary>
	/// Depending on input, updates the score text and updates score variable.
	/// </summary>
	/// <param name="incr">Value added to the score.</param>
	public void incrementScore(int incr){
		score+=incr;
		AlternateOnScore.alternate = score % 2 != 0;
		scoreGUI.text=score+"";
	}

	public void EnterShop(){
		SoundScript.instance.playClickedButton ();
		// The running level is destroyed before the menu opens; LeaveShop spawns a new one through
		// setupNewGame.
		Destroy (currentGame);
		UIManager.instance.setUImode (MenuMode.Shop);
	}
	/// <summary>
	/// Leaves the shop.
	/// </summary>
	public void LeaveShop(){
		SoundScript.instance.playClickedButton ();
		UIManager.instance.showUI ();
		setupNewGame ();
		Shop.SetActive (false);
	}

	public void OpenGameModes(){
		SoundScript.instance.playClickedButton ();
		Destroy (currentGame);
		UIManager.instance.setUImode (MenuMode.GameModes);
	}
	public void OpenOptions(){
		SoundScript.instance.playClickedButton ();
		Destroy (currentGame);
		UIManager.instance.setUImode (MenuMode.Options);
	}
	/// <summary>
	/// Setups the scorescreen. E.g. done lostgame.
	/// </summary>
	public void SetupScoreScreen(){

		MenuScript.Score = score;
		UIManager.instance.setUImode (MenuMode.ScoreScreen);
		SetNewHighScoreIfBeaten ();
		if(currentGame!=null)
			Destroy (currentGame);

	}

	public int GetHighScore(){
		return PlayerPrefs.GetInt (gameMode.ToString (), 0);
	}
	/// <summary>
	/// Checks if score number is higher than highscore.
	/// </summary>
	public void SetNewHighScoreIfBeaten(){
		// Strictly greater, so a tie keeps the stored value, and a score of -1 never beats the
		// default 0.
		if(score>PlayerPrefs.GetInt (""+gameMode,0)){
			PlayerPrefs.SetInt (""+gameMode,score);

		}
	}
	/// <summary>
	/// Determines the game to spawn.
	/// </summary>
	public GameObject DetermineGameToSpawn(){
		// A challenge prefab spawns only when nextToSpawnPrefab is one of the challenges entries;
		// anything else, such as testLevel or endlessGamesPrefab, falls back to the mode's level,
		// so Orbit spawns Levels[4].
		if (Array.IndexOf (challenges, nextToSpawnPrefab) >= 0)
			return nextToSpawnPrefab;
		return Levels[(int)gameMode];
	}

	public void RestartGame(){
		SoundScript.instance.playClickedButton ();
		setupNewGame ();
	}
	/// <summary>
	/// Prepares start screen for a new game.
	/// </summary>
	public void setupNewGame(){
		UIManager.instance.setUImode (MenuMode.PlayGame);

		gameHasStarted = false;
		time = 0;
		bonus = 0;
		// Resets the time scale, so a run left paused at 0 by PauseGame runs again.
		Time.timeScale = 1;
		setHighscoreText ();
		// The previous run is uploaded before score is reset; on the first call it is still -1
		// from Awake, which skips the ad check but is still reported.
		UploadScore (score);

		score = -1;
		if(currentGame!=null)
			Destroy (currentGame);
			
		currentGame = (GameObject)Instantiate (DetermineGameToSpawn(),endlessGamesPrefab.transform.position,Quaternion.identity);
	}
	public float getTime(){
		return time;
	}
	public void tookTimeObject(int time){
		// Each time unit is worth 10 points, so tookTimeObject(2) adds 20.
		incrementScore(time*10);
	}

	//login
	public bool isConnectedToGoogleServices{
		get;
		set;
	}

	public bool ConnectToGooglePlayServices(){
		if (!isConnectedToGoogleServices)
			Social.localUser.Authenticate ((bool success) => {
				isConnectedToGoogleServices = success;

			});
		return isConnectedToGoogleServices;
		
	}

	public void LogoutGooglePlay(){
		SoundScript.instance.playClickedButton ();
		if (isConnectedToGoogleServices) {
			GooglePlayGames.PlayGamesPlatform.Instance.SignOut ();
			isConnectedToGoogleServices = false;

		} else
		{
			ConnectToGooglePlayServices ();

		}
	}



	public void ShowLeaderBoard(){
		if (hasGameStarted ()) {
			return;
		}
		if(Social.localUser.authenticated)
		Social.ShowLeaderboardUI();
	}

	/// <summary>
	/// Starting at 95 means the first ad cannot show before Time.time reaches 280 seconds, since
	/// 185 seconds must pass after this mark.
	/// </summary>
	private  float timerCooldownAds = 95;
	private void determineIfShowNormalAd(){
		playedGamesCountForAds ++;

		if (playedGamesCountForAds <= 3) { // first 3 games. dont show ad
			return;
		}
		if (Time.time - timerCooldownAds < 185) {
			return;
		}

		timerCooldownAds = Time.time;
		// The count restarts only when an ad is shown, so after the fourth qualifying game every
		// later one retries until the cooldown passes.
		playedGamesCountForAds=0;
		AdManager.instance.ShowNormalAd ();

	}

	/// <summary>
	/// Uploads the score.
	/// </summary>
	/// <param name="score">Score.</param>
	public void UploadScore(int score){
		if (score >= 1) {
			determineIfShowNormalAd ();
		}

		// Endless has no case, so its scores are not reported.
		switch(gameMode){
		case GameMode.Casual:
			Social.ReportScore (score, "LEADERBOARD_ID_CASUAL", (bool success) => {
			});
			break;
		case GameMode.Hard:
			Social.ReportScore (score, "LEADERBOARD_ID_HARD", (bool success) => {
			});
			break;
		case GameMode.Insane:
			Social.ReportScore (score, "LEADERBOARD_ID_INSANE", (bool success) => {
			});
			break;
		case GameMode.MLG:
			Social.ReportScore (score, "LEADERBOARD_ID_MLG", (bool success) => {
			});
			break;
		case GameMode.Orbit:
			Social.ReportScore (score, "LEADERBOARD_ID_ORBIT", (bool success) => {
			});
			break;
		case GameMode.Jump:
			Social.ReportScore (score, "LEADERBOARD_ID_JUMP", (bool success) => {
			});
			break;

		}
	}


	//challenges

	private  int currentChallengeLevel = 1;
	/// <summary>
	/// Setups the challenge.
	/// </summary>
	/// <param name="i">Which level to play.</param>
	public void setupChallenge(int i){
		UIManager.instance.setUImode (MenuMode.ChallengesPlaying);
		currentChallengeLevel = i;
		if (currentChallengeLevel > challenges.Length) {
			Debug.Log (currentChallengeLevel);
			Debug.Log (challenges.Length);
			return;
		}
		// Level numbers are 1-based, so level 1 uses challenges[0] and level 3 reports to
		// "LEADERBOARD_ID_CHALLENGE3".
		nextToSpawnPrefab = challenges[currentChallengeLevel-1];
		currentChallengeStringForLeaderboardStuff = "LEADERBOARD_ID_CHALLENGE" + currentChallengeLevel;
		setupNewGame();
	}

	/// <summary>
	/// Setups the next challenge. / Replays this challenge.
	/// </summary>
	/// <param name="replay">If set to <c>true</c> replay this challenge.</param>
	public void setupNextChallenge(bool replay){
		if (!replay) { // if replay==false player won this challenge
			currentChallengeLevel++;
		}
		UIManager.instance.setUImode (MenuMode.None);
		setupChallenge (currentChallengeLevel);
		

	}

	public void backToEndlessStartScreen(){
		StartCoroutine (prepareToStartNewGame ());
	}
	/// <summary>
	/// Fades in, waits 0.2 s, forces portrait, waits another 0.2 s, then opens the Endless menu,
	/// spawns a game and fades out; nextToSpawnPrefab is set first so DetermineGameToSpawn uses the
	/// mode's level.
	/// </summary>
	private IEnumerator prepareToStartNewGame(){
		nextToSpawnPrefab = endlessGamesPrefab;
		FadeInAndOutScript.instance.startFadeIn ();
		yield return new WaitForSeconds (0.2f);
		Screen.orientation = ScreenOrientation.Portrait;

		yield return new WaitForSeconds (0.2f);
		UIManager.instance.setUImode (MenuMode.Endless);
		setupNewGame();
		FadeInAndOutScript.instance.startFadeOut ();
	}

	private bool gameHasStarted=false;

	public bool getHasGameStarted(){
		return gameHasStarted;
	}

	/// <summary>
	/// Starts the game.
	/// </summary>
	public void StartGame(){
		if (gameHasStarted) {
			return;
		}
		CameraFollow.instance.StartCamera ();

		challengesScore = 0;

		gameHasStarted = true;
		UIManager.instance.setUImode (MenuMode.IsPlaying);
	}

	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape)) {
				
		}
		// Time.deltaTime is scaled, so while Time.timeScale is 0 the run timer stops.
		if (gameHasStarted)
			time += Time.deltaTime;
	}


	/// <summary>
	/// Do not really know what function this has. Bonus points?
	/// </summary>
	/// <returns>The bonus.</returns>
	public int getBonus(){
		return bonus;
	}
	/// <summary>
	/// Do not really know what function this has. Bonus points?
	/// </summary>
	/// <param name="incr">Incr.</param>
	public void incrementBonus(int incr){
		bonus += incr;
	}
	private double challengesScore;
	/// <summary>
	/// Gets the challenges score.
	/// </summary>
	/// <returns>The challenges score.</returns>
	public double getChallengesScore(){
		return challengesScore;
	}
	private string currentChallengeStringForLeaderboardStuff=string.Empty;
	/// <summary>
	/// Executed when winning a challenge.
	/// </summary>
	public void wonChallenge(){

		// With a bonus of 10 after 12 seconds, the score is 50 + 10 - 36 = 24; long runs make it
		// negative.
		challengesScore = 50 + bonus - (time * 3);
		gameHasStarted = false;
		UIManager.instance.setUImode (MenuMode.CompletedChallenge);

		ReportChallengeScore (challengesScore);

		PlayerPrefs.SetInt ("level" + currentChallengeLevel, 1); //unlocks the next level


	}

	/// <summary>
	/// Shows the leader board for a specific challenge. // currentChallengeStringForLeaderboardStuff must be set before this func is executed
	/// </summary>
	public void ShowLeaderBoardForChallenge(){
		GooglePlayGames.PlayGamesPlatform.Instance.ShowLeaderboardUI (currentChallengeStringForLeaderboardStuff);
		
	}
	/// <summary>
	/// Reports the challenge score.
	/// </summary>
	/// <param name="endScore">End score.</param>
	public void ReportChallengeScore(double endScore){
		// Scaled by 1000 and truncated to a long, so 24.5 reports 24500 and 12.3456 reports 12345.
		Social.ReportScore ((long)(endScore*1000), currentChallengeStringForLeaderboardStuff, (bool success) => {
		});
	}

}
