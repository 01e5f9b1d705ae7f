/*
 * Plays one-shot sound effects by adding a fresh AudioSource to this object for each call, with
 * its own pitch and volume, and destroying that source after a fixed delay. Sound on or off lives
 * in a static flag mirrored to the "SoundsOn" pref and applied through AudioListener.volume, so
 * muting affects every source. Awake publishes the instance, applies a saved off state, then
 * starts looping background music.
 */
using UnityEngine;
using System.Collections;

public class SoundScript : MonoBehaviour {
	public static SoundScript instance;
	public AudioClip hitWallSound, takeStar,startButtonSound,buyNewBallSound,clickButtonSound,openInventoryClip;
	public AudioClip bgMusic,LootSound1;
	/// <summary>
	/// Static, so the state outlives this component and carries across scene loads.
	/// </summary>
	public static bool toggle=true;


	public static bool isSoundOn(){
		return toggle;
	}
	void Awake(){
		instance = this;
		// A missing key reads as 1, so sound starts on.
		int on = PlayerPrefs.GetInt ("SoundsOn", 1);
		if (on == 0 && toggle) {
			// A saved 0 flips the on state to off, unless it is off already from an earlier scene.
			// This also zeroes AudioListener.volume and rewrites the pref.
			toggleSound();
		}
		playBackgroundMusic ();
	}
	public void playBackgroundMusic(){
		// This music source is never destroyed, and each call adds another one.
		AudioSource audio=gameObject.AddComponent<AudioSource> ();
		audio.clip = bgMusic;
		audio.volume=0.08f;
		audio.loop = true;
		audio.Play ();
	}
	/// <summary>
	/// Flips the flag and writes it to the pref, so the next Awake restores the choice.
	/// </summary>
	public static void toggleSound(){
		toggle=!toggle;

		if(toggle){
			AudioListener.volume=1;
			PlayerPrefs.SetInt ("SoundsOn", 1);
		}
		else
		{
			AudioListener.volume=0;
			PlayerPrefs.SetInt ("SoundsOn", 0);
		}
	}

	public void playTakeStar(){
		AudioSource audio=gameObject.AddComponent<AudioSource> ();
		audio.clip = takeStar;
		audio.pitch = 1f;
		audio.volume = 0.55f;
		audio.Play ();
		// The source is removed after 4 seconds whether or not the clip has finished.
		StartCoroutine (destroyAud (audio, 4f));
	}
	public void playClickedButton() {
		AudioSource audio=gameObject.AddComponent<AudioSource> ();
		audio.clip = clickButtonSound;
		audio.pitch = 1.1f;
		audio.volume=1;
		audio.Play ();
		StartCoroutine (destroyAud (audio, 4f));
		Vibration.Vibrate (20);
	}
	public void playBuyNewBall(){
		AudioSource audio=gameObject.AddComponent<AudioSource> ();
		audio.clip = buyNewBallSound;
		audio.pitch = 1.15f;
		audio.volume=0.8f;
		audio.Play ();
		StartCoroutine (destroyAud (audio, 4f));

	}


	public void playHitWallSound(){
		StartCoroutine (playHitWall());
	}
	IEnumerator playHitWall(){
		AudioSource audio=gameObject.AddComponent<AudioSource> ();
		audio.clip = hitWallSound;
		audio.pitch = 0.45f;
		audio.volume=0.02f;
		audio.Play ();
		StartCoroutine (destroyAud (audio, 2f));
		yield return new WaitForSeconds (0.25f);

	}

	public void playStartButtonSound(){
		AudioSource audio=gameObject.AddComponent<AudioSource> ();
		audio.clip = startButtonSound;
		audio.pitch = 0.95f;
		audio.volume=0.37f;
		audio.Play ();
		StartCoroutine (destroyAud (audio, 4f));
	}
	public void openInventorySound(){
		AudioSource audio=gameObject.AddComponent<AudioSource> ();
		audio.clip = openInventoryClip;
		audio.pitch = 1f;
		audio.volume=1;
		audio.Play ();
		StartCoroutine (destroyAud (audio, 2f));
	}
	public void PickUpLoot1(){
		AudioSource audio=gameObject.AddComponent<AudioSource> ();
		audio.clip = LootSound1;
		audio.pitch = 0.95f;
		audio.volume=0.13f;
		audio.Play ();
		StartCoroutine (destroyAud (audio, 2f));
	}
	private IEnumerator destroyAud(AudioSource aud,float time){
		yield return new WaitForSeconds (time);
		// Only the AudioSource component is destroyed; the game object stays.
		Destroy (aud);
	}
}
