/*
 * A tile that selects one game mode. On enable it shows the active marker, drawn with the current
 * ball's sprite, only when its mode is the current one, and fills its texts by child name with
 * localized labels and the saved best score. A press darkens the optional background and arms
 * selection; release restores it and, if no scroll began and under 0.3 seconds passed, sets the
 * mode and leaves the shop.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ChangeGameMode : MonoBehaviour, IPointerDownHandler
{
	public GameManagerSlingshot.GameMode gameMode;
    public GUITexture backgroundGO;
    public static bool canChoose = true;
    private float pressedTime;
	public GameObject activeButton;

    void OnEnable()
    {
		if (gameMode == GameManagerSlingshot.instance.GetGameMode())
		{
			activeButton.SetActive(true);
		}
		else
		{
			activeButton.SetActive(false);
        }

        SetupNewUI();

		activeButton.GetComponent<Image>().sprite = BuyBallsShop.instance.getCurrentBall().ballSprite;
    }

    public void SetupNewUI()
    {
        Text[] texts = GetComponentsInChildren<Text>();

        foreach (Text t in texts)
        {
            switch (t.name)
            {
                case "BestText":
                    t.text = LocalizedStrings.GetString("GameModes","BestText");
                    break;
                case "BestNumber":
                    // The best score is read under the mode's enum name and padded to three
                    // digits, e.g. 7 shows as 007.
                    t.text = PlayerPrefs.GetInt(gameMode.ToString(), 0).ToString("D3");
                    break;
                case "ModeText":
					t.text = LocalizedStrings.GetString("GameModes", gameMode.ToString());
					break;
            }
        }
    }

    public void StartedScrolling()
    {
        canChoose = false;
    }

    public void OnPointerDown(PointerEventData eventData)
	{
		OnMouseDown();
	}

	void OnMouseDown()
    {
        canChoose = true;
        pressedTime = Time.time;
        if (backgroundGO != null)
            backgroundGO.color -= new Color(0, 0, 0, 0.31f);
    }

    public void OnMouseUp()
    {
        // Restored before the early returns, so every release undoes the press shade by the same
        // 0.31.
        if (backgroundGO != null)
            backgroundGO.color += new Color(0, 0, 0, 0.31f);

        if (canChoose == false)
            return;
        if (Time.time - pressedTime > .3f)
            return;
        
		GameManagerSlingshot.instance.SetGameMode(gameMode);
        SoundScript.instance.playClickedButton();
		GameManagerSlingshot.instance.LeaveShop();
	}
}
