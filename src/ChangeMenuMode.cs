/*
 * Plays a click and switches the UI to this object's menu mode when ChangeView is called.
 */
using UnityEngine;

public class ChangeMenuMode : MonoBehaviour
{
	public MenuMode menuMode;
	
	public void ChangeView()
	{
		SoundScript.instance.playClickedButton();
		UIManager.instance.setUImode(menuMode);
	}
}
