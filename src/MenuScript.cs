/*
 * When enabled, shows the stored best, then checks the static Score of the last run: a higher one
 * is saved and gets a random cheer, otherwise a random consolation; a score of 0 overrides both.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour 
{
	public static int Score = 0;
	public GUIText lastRunCongratulationsText;
	public GUIText highScore;
	public GUIText lastRunScore;

	void OnEnable()
	{
		// Written before the save below, so it shows the previous best even when this run beats
		// it.
		highScore.text = "BEST: " + System.Environment.NewLine + PlayerPrefs.GetInt ("highscore", 0);

		if (Score > PlayerPrefs.GetInt("highscore", 0)) 
		{
			PlayerPrefs.SetInt("highscore", Score);
			int ran = Random.Range(0,4);
			if(ran == 0)
			{
                lastRunCongratulationsText.text = "AWESOME!";
			}
			else if(ran == 1)
			{
				lastRunCongratulationsText.text = "NICE!";
			}
			else if(ran == 2)
			{
                lastRunCongratulationsText.text = "CONGRATS!";
			}
			else if(ran == 3)
			{
                lastRunCongratulationsText.text = "NEW HIGHSCORE!";
            }
		}
		else
		{
			int ran = Random.Range(0,3);
			if(ran == 0)
			{
               lastRunCongratulationsText.text = "TRY AGAIN";
            }
			else if(ran == 1)
			{
                lastRunCongratulationsText.text = "GAME OVER";
			}
			else if(ran == 2)
			{
                lastRunCongratulationsText.text = "SORRY";
            }
		}

		if (Score == 0) 
		{
            lastRunCongratulationsText.text = "WAVE";
        }

        lastRunScore.text = "SCORE: " + System.Environment.NewLine + Score;
	}
}
