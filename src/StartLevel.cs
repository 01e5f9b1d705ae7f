/*
 * Labels a level button with its number or "locked" each time it is enabled, and starts that
 * level's challenge only when the previous level is marked complete.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartLevel : MonoBehaviour {
    public int level=1;
// Use this for initialization
    private void OnEnable () {
        if (isLevelUnlocked ()) {
            GetComponent<Text> ().text = "level " + level;
        } else {
            GetComponent<Text> ().text = "locked";
        }
    }

    bool isLevelUnlocked () {
        // Level N reads the saved key for N-1, so level 3 checks "level2"; a missing key counts as
        // 0, which leaves the level locked.
        if (PlayerPrefs.GetInt ("level" + (level - 1), 0) == 1) {
            return true;
        }
        return false;
    }

    public void startLevel () {
		if (!isLevelUnlocked ()) {
			return;
		}
        GameManagerSlingshot.instance.setupChallenge (level);

    }

}
