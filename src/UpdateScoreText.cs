/*
 * When enabled, reads the run's score from the game manager, shows a star if it beats the best
 * saved under the current game mode's name, picks a localized comment by how close it came to that
 * best, and counts the shown number up from 0, then starts the star animation.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;
using System.Text;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class UpdateScoreText : MonoBehaviour {

	Text text;
	int score = 0;
	public GameObject highScoreStar;
    public Text GameCommentText;

    void OnEnable()
	{
		AnimateScore();
	}

	public void AnimateScore()
	{
		text = GetComponent<Text>();
		text.text = 0 + string.Empty;
		int score = GameManagerSlingshot.instance.score;
        UpdateHighscore(score);
        UpdateGameCommentText(score);
        if (score != 0)
		{
			// String-started coroutines stop only by name, so this cancels a count already
			// running; a score of 0 skips the count and the star animation.
			StopCoroutine("animateScore");
			this.score = score;
			StartCoroutine("animateScore", (float)score);
		}
	}

	private IEnumerator animateScore(float difference)
	{
		float percentage = 1;

        yield return new WaitForSeconds(0.30f);

        // Each frame the remaining gap shrinks by a factor falling from 0.9985 to about 0.93 in
        // 0.0015 steps; the loop ends once it is at most 1, or after 499 frames.
        for (int i = 1; i < 500; ++i)
        {
            text.text = (score - difference).ToString("F0");

            if (percentage > 0.93f)
            {
                percentage -= 0.0015f;
            }
            difference *= percentage;
            if (Mathf.Abs(difference) <= 1)
                break;
            yield return new WaitForEndOfFrame();
        }

        text.text = score.ToString();

        yield return new WaitForSeconds(0.35f);
        UpdateStarText.instance.AnimateStars();
	}

    private void UpdateHighscore(int score)
    {
        if(score > PlayerPrefs.GetInt(GameManagerSlingshot.instance.gameMode.ToString()))
        {
            highScoreStar.SetActive(true);
        }
        else
        {
            highScoreStar.SetActive(false);
        }
    }

    private void UpdateGameCommentText(int scoreInThisRun)
    {
        string gameCommentString = string.Empty;
        int highscore = PlayerPrefs.GetInt(GameManagerSlingshot.instance.gameMode.ToString());
        if (scoreInThisRun > highscore)
        {
            gameCommentString = LocalizedStrings.GetString("WinScreenEndless", "BeatenHighScore" + UnityEngine.Random.Range(0, 2));
        }
        else if(scoreInThisRun > highscore * 9 / 10)
        {
            gameCommentString = LocalizedStrings.GetString("WinScreenEndless", "90%");
        }
        else if (scoreInThisRun > highscore * 8 / 10)
        {
            gameCommentString = LocalizedStrings.GetString("WinScreenEndless", "80%");
        }
        else if (scoreInThisRun > highscore * 7 / 10)
        {
            gameCommentString = LocalizedStrings.GetString("WinScreenEndless", "70%");
        }
        else if (scoreInThisRun > highscore * 4 / 10)
        {
            gameCommentString = LocalizedStrings.GetString("WinScreenEndless", "50%" + UnityEngine.Random.Range(0, 2));
        }
        else
        {
            gameCommentString = LocalizedStrings.GetString("WinScreenEndless", "bad" + UnityEngine.Random.Range(0, 2));
        }
        GameCommentText.text = gameCommentString;
    }
}
