/*
 * On press, plays the click sound and opens the game's store page on Google Play.
 */
using UnityEngine;

public class VersionButton : MonoBehaviour {

    public void PressedVersionButton()
    {
        SoundScript.instance.playClickedButton();
        OpenGooglePlay();
    }

    private void OpenGooglePlay()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.ObleRo.IdleAdventure");
    }
}
