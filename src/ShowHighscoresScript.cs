/*
 * On click release, reports a score of 5, then opens the leaderboard.
 */
using UnityEngine;

public class ShowHighscoresScript : MonoBehaviour {
	void OnMouseUp(){
		GameManagerSlingshot.instance.UploadScore (5);
		GameManagerSlingshot.instance.ShowLeaderBoard ();
	}
}
