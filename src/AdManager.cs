/*
 * Initializes the Unity Ads service at start and offers plain and rewarded video ads to other
 * scripts through the static instance set in Awake. A finished rewarded ad adds 30 stars to the
 * current run, replays the star animation and resets the shared ad-button cooldown to 85 seconds,
 * which Update then counts down each frame.
 */
using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Trigger ads during gameplay or background and handle any results here!
/// </summary>
public class AdManager : MonoBehaviour
{
	public static AdManager instance;

	// Replace with your own Game ID
	private string gameId = "YOUR_GAME_ID";

	void Awake ()
	{
		instance = this;
	}

	void Start ()
	{
		Advertisement.Initialize(gameId);
	}

	public void ShowNormalAd ()
	{
		if(PlayerPrefs.GetInt("noa",0) == 42)
		{
			return;
		}

		if (Advertisement.IsReady("video"))
		{
			Advertisement.Show("video");
		}
	}

	public bool isRewardedAdReady ()
	{
		return Advertisement.IsReady ("rewardedVideo");
	}

	public void ShowRewardedAd ()
	{
		if (Advertisement.IsReady("rewardedVideo"))
		{
			// Only rewarded ads register a result callback, so only they can grant stars; plain
			// ads ignore how they ended.
			var options = new ShowOptions { resultCallback = HandleShowResult };
			Advertisement.Show("rewardedVideo", options);
		}
	}
	
	private void HandleShowResult (ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				Debug.Log ("The ad was successfully shown.");
				GameManagerSlingshot.instance.StarsOnThisRun += 30;
				UpdateStarText.instance.AnimateStars();
                HideAdButtonIfAdNotReady.cooldown = 85f;
				break;
			case ShowResult.Skipped:
				Debug.Log ("The ad was skipped before reaching the end.");
				break;
			case ShowResult.Failed:
				Debug.LogError ("The ad failed to be shown.");
				break;
		}
	}

	void Update () 
	{
		HideAdButtonIfAdNotReady.cooldown -= Time.deltaTime;
	}
}
