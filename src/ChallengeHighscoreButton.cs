/*
 * Opens the challenge leaderboard through the game manager when this object is pressed.
 */
using UnityEngine;

public class ChallengeHighscoreButton : MonoBehaviour 
{
	void OnMouseDown () 
    {
		GameManagerSlingshot.instance.ShowLeaderBoardForChallenge();
	}
}
