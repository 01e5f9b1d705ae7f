/*
 * Plays a click and leaves the shop when this object is clicked or Escape is pressed.
 */
using UnityEngine;

public class BackToMainMenuButton : MonoBehaviour
{
	void OnMouseUp ()
    {
        SoundScript.instance.playClickedButton();
		GameManagerSlingshot.instance.LeaveShop();
	}

    void Update ()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
			OnMouseUp();
        }

    }
}
