using UnityEngine;

public class HideAdButtonIfAdNotReady : MonoBehaviour
{
	/// <summary>
	/// Seconds until the rewarded ad may be offered again; AdManager counts it down.
	/// </summary>
	public static float cooldown;
	public GameObject adButton;

	void Update()
	{
		adButton.SetActive(AdManager.instance.isRewardedAdReady() && cooldown <= 0);
	}
}
