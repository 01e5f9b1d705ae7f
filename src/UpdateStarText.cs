using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UpdateStarText : MonoBehaviour
{
	public static UpdateStarText instance;
	Text text;
	int shownStars;

	void Awake()
	{
		instance = this;
		text = GetComponent<Text>();
	}

	void Start()
	{
		shownStars = GameManagerSlingshot.instance.getStars();
		text.text = shownStars.ToString();
	}

	void Update()
	{
		// Spent stars show at once; only gains are counted up.
		if (shownStars > GameManagerSlingshot.instance.getStars())
		{
			shownStars = GameManagerSlingshot.instance.getStars();
			text.text = shownStars.ToString();
		}
	}

	/// <summary>
	/// Banks the stars of this run, then counts the shown number up to the new total.
	/// </summary>
	public void AnimateStars()
	{
		GameManagerSlingshot.instance.UpdateStarsLevelComplete();
		StopCoroutine("countStars");
		StartCoroutine("countStars");
	}

	IEnumerator countStars()
	{
		while (shownStars < GameManagerSlingshot.instance.getStars())
		{
			shownStars++;
			text.text = shownStars.ToString();
			yield return new WaitForEndOfFrame();
		}
	}
}
