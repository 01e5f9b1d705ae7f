/*
 * Toggles pause by saving Time.timeScale and setting it to 0, then restoring the saved value on
 * resume; the image shows the play icon while paused and is refreshed on enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGame : MonoBehaviour {
	public Image img;
	public Sprite playIcon, pauseIcon;

	private bool isPaused=false;
	private float savedTimeScale;


	void OnEnable(){
		setIcon ();
	}
	private void setIcon(){
		if (isPaused) {
			img.sprite = playIcon;
		} else {
			img.sprite=pauseIcon;
		}
	}

	public void TogglePause(){
		isPaused = !isPaused;
		if (isPaused) {
			savedTimeScale = Time.timeScale;
			Time.timeScale = 0;

		} else {
			Time.timeScale = savedTimeScale;
		}



		setIcon ();
	}
}
