/*
 * Every frame, sets the button label to the localized Logout text while the game manager reports a
 * Google services connection, and to Login otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text;
using UnityEngine.SocialPlatforms;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms.GameCenter;

public class UpdateLogoutButton : MonoBehaviour
{

	public Text text;

	// Update is called once per frame
	void Update () {
		if(GameManagerSlingshot.instance.isConnectedToGoogleServices)
			text.text = LocalizedStrings.GetString("Options", "Logout");
		else
			text.text = LocalizedStrings.GetString("Options", "Login");
	}
}
