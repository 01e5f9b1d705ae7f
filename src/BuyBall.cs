/*
 * One shop tile for one ball. BuyBallButton's pointer press calls MouseDown, which arms selection
 * and stamps the time; StartedScrolling disarms it. ClickedUI then acts only on a short tap: it
 * ignores the current ball, selects an owned ball, or tries to pay the cost and, on success,
 * records ownership, selects the ball and plays the buy sound and star animation, while a failed
 * payment plays a different sound. SetUI picks the using, owned or not-owned look and is called
 * again by BuyBallsShop whenever the selection changes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuyBall : MonoBehaviour
{
	private Ball ball; 
	public Image bgTop;
	public Image bgBottom;
	public Image ballImage;
	public Image usingLine;
	public Text costText;

	/// <summary>
	/// Static, so starting a scroll disarms every tile at once, and a press on any tile re-arms
	/// them all.
	/// </summary>
	public static bool canChoose = false;
	private float pressedTime;

	public Ball getBall()
	{
		return ball;
	}

	void Start () 
	{
		bgTop.color = ChangeThemeScript.hexToColor("37274c");
		ballImage.color = Color.white;
		ballImage.material = ChangeThemeScript.instance.GetPlayerMaterial();
		bgBottom.color = Color.white;
		pressedTime = 0;
	}

	public void setBall(Ball ball)
	{
		this.ball = ball;
		SetUI();
	}

	public void StartedScrolling()
	{
		canChoose = false;
	}

	public void MouseDown()
	{
		Debug.Log("0");
		canChoose = true;
		pressedTime = Time.time;
	}

	public void ClickedUI()
	{
		Debug.Log("1");
		if (canChoose == false)
			return;
		Debug.Log("2");
		// A press older than 0.3 seconds counts as a drag, not a tap.
		if (Time.time - pressedTime > .3f)
			return;
		Debug.Log("3");
		if(BuyBallsShop.instance.getCurrentBall().ballID == ball.ballID)
		{
			return;
		}
		Debug.Log("4");
		if (IsBallOwned())
		{
			SoundScript.instance.playClickedButton();
			BuyBallsShop.instance.setCurrentBall(this);
			return;
		}

		bool payed = GameManagerSlingshot.instance.payStars(ball.cost);	
		if(payed)
		{
			// Ownership is kept in PlayerPrefs under "ball" plus the ball ID, the same key
			// IsBallOwned reads.
			PlayerPrefs.SetInt("ball" + ball.ballID, 1);
			BuyBallsShop.instance.setCurrentBall(this);
			SoundScript.instance.playBuyNewBall();
			StartCoroutine(BuyAnimation());
		}
		else
		{
			SoundScript.instance.playStartButtonSound();
		}
	}

	private bool IsBallOwned()
	{
		return PlayerPrefs.GetInt("ball" + ball.ballID,0) == 1;
	}

	public void SetUI()
	{
		// The current-ball check comes first, so the selected ball shows the using look even
		// though it is also owned.
		if(BuyBallsShop.instance.getCurrentBall() == ball)
		{
			SetUsingUI();
			return;
		}

		if (IsBallOwned())
		{
			SetOwnedUI();
		}
		else
		{
			SetNotOwnedUI();
		}
	}

	IEnumerator BuyAnimation()
	{
		RectTransform rectTrans = this.GetComponent<RectTransform>();

		for(int i = 0; i < 15; i++)
		{
			GameObject starAnimation = Instantiate(Resources.Load("Prefabs/ShopPrefabs/StarAnimation")) as GameObject;

			starAnimation.GetComponent<RectTransform>().SetParent(this.gameObject.transform, false);

			Vector3 middle = transform.position;
			// Offsets reach up to height/2.7 and width/2.5 on each side, divided by 56; e.g. a
			// 112-unit-high tile gives y offsets within about ±0.74.
			float variationY = Random.Range(-rectTrans.rect.height / 2.7f, rectTrans.rect.height / 2.7f) / 56;
			float variationX = Random.Range(-rectTrans.rect.width / 2.5f, rectTrans.rect.width / 2.5f) / 56;

			Debug.Log(1/ this.transform.localScale.x);

			Vector3 spawnPoint = new Vector3(middle.x + variationX,middle.y+ variationY,0);

			starAnimation.transform.position = spawnPoint;
			// The int Random.Range excludes 5, so each star is scaled by 0.66, 0.99 or 1.32.
			starAnimation.transform.localScale = starAnimation.transform.localScale * Random.Range(2,5) * 0.33f;
			yield return new WaitForSeconds(0.1f);
		}
	}

	public void SetUsingUI()
	{
		SetOwnedUI();
		usingLine.gameObject.SetActive(true);
	}

	public void SetOwnedUI()
	{
		usingLine.gameObject.SetActive(false);
		ballImage.sprite = ball.ballSprite;
		
		costText.text = string.Empty;
	}

	public void SetNotOwnedUI()
	{
		usingLine.gameObject.SetActive(false);
		ballImage.sprite = BuyBallsShop.instance.unknownBallImage;
		costText.text = ball.cost.ToString();
	}
}
