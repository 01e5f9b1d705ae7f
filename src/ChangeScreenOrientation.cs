using UnityEngine;

public class ChangeScreenOrientation : MonoBehaviour
{
	public ScreenOrientation screenOrientation;
	// Use this for initialization
	void Awake()
	{
		// Set in Awake so the orientation applies before other scripts start.
		Screen.orientation = screenOrientation;
	}	
}
