using UnityEngine;
using UnityEngine.UI;

public class IncreaseGameDifficulty : MonoBehaviour {
	/// <summary>
	/// Needs GameManagerSlingshot.instance, which that component assigns in its Awake.
	/// </summary>
	void Start(){
		GetComponent<Text>().text = ""+GameManagerSlingshot.instance.GetGameMode(); //set text in the bottom of top right corner in playgame
	}
	public void increaseGameDifficulty(){
		SoundScript.instance.playStartButtonSound ();
	}
}
