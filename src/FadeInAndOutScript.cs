using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FadeInAndOutScript : MonoBehaviour
{
	public static FadeInAndOutScript instance;
	public Image fadeImage;
	public float fadeSpeed = 0.1f;

	void Awake()
	{
		instance = this;
	}

	public void startFadeIn()
	{
		StopCoroutine("fade");
		StartCoroutine("fade", 1f);
	}

	public void startFadeOut()
	{
		StopCoroutine("fade");
		StartCoroutine("fade", 0f);
	}

	IEnumerator fade(float alpha)
	{
		// Moves the full-screen image's alpha a step each frame until it reaches the target.
		while (fadeImage.color.a != alpha)
		{
			Color c = fadeImage.color;
			fadeImage.color = new Color(c.r, c.g, c.b, Mathf.MoveTowards(c.a, alpha, fadeSpeed));
			yield return null;
		}
	}
}
