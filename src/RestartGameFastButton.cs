/*
 * Receives Unity's mouse-down callback when this object's collider is clicked.
 */
using UnityEngine;

public class RestartGameFastButton : MonoBehaviour {
	void OnMouseDown(){
	}
}
