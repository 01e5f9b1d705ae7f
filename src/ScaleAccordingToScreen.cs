using UnityEngine;

//attached to background sprites to keep it at the same dimension (of bot the video ad and the camp size) for their respective widths.

public class ScaleAccordingToScreen : MonoBehaviour {

	void Start () {
		// This ratio is height over width, e.g. 1920/1080 ≈ 1.78. An x scale of 2 then gives a y
		// scale of about 1.125, and z is forced to 1.
		float screenRatio=(float)Screen.height/Screen.width; //finds screen scale
		float xScale= transform.localScale.x;

		float scale=xScale/screenRatio;
		transform.localScale = new Vector3 (xScale, scale,1);
		
	}
}
