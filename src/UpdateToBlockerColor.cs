using UnityEngine;
using UnityEngine.UI;

public class UpdateToBlockerColor : MonoBehaviour {

    Image img;

	// Use this for initialization
	void Awake () {
        img = this.gameObject.GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update () {

        // Copied every frame so the image follows theme changes.
        img.color = ChangeThemeScript.instance.blockTrailMaterial.color; 
	}
}
