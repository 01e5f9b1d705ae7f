using UnityEngine;

public class UIManager : MonoBehaviour
{
	public static UIManager instance;
	/// <summary>
	/// One panel for each MenuMode, in the enum's order; None has no panel.
	/// </summary>
	public GameObject[] panels;
	public MenuMode menuMode = MenuMode.PlayGame;

	void Awake()
	{
		instance = this;
	}

	public void setUImode(MenuMode mode)
	{
		menuMode = mode;
		showUI();
	}

	public void showUI()
	{
		// Hides the others first, so a panel shown again gets OnEnable after they are gone.
		for (int i = 0; i < panels.Length; i++)
		{
			if (panels[i] != null && i != (int)menuMode)
				panels[i].SetActive(false);
		}
		if ((int)menuMode < panels.Length && panels[(int)menuMode] != null)
			panels[(int)menuMode].SetActive(true);
	}
}
