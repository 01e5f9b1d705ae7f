/*
 * Forwards a pointer press on this element to the parent BuyBall's MouseDown.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BuyBallButton : MonoBehaviour, IPointerDownHandler
{
	public void OnPointerDown(PointerEventData eventData)
	{
		GetComponentInParent<BuyBall>().MouseDown();
	}
}
