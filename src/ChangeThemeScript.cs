/*
 * Applies a light or dark color theme by recoloring shared materials taken from a set of sample
 * renderers, plus the camera background. Awake publishes the static instance; Start captures the
 * materials, restores the saved theme and applies it. changeTheme and changeThemeBackwards step
 * through the enum with wraparound, and setTheme writes the colors, saves the choice and updates
 * the localized theme labels. Because sharedMaterial is edited, every object using those materials
 * changes color together.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Globalization;

public class ChangeThemeScript : MonoBehaviour
{
	public static ChangeThemeScript instance;
	GameTheme gameTheme;
	public Camera cam;
	public SpriteRenderer blockerMesh;
	public SpriteRenderer playerMesh;
	public SpriteRenderer CanvasInnerButtonsMesh;
	public SpriteRenderer CanvasBGButtonsMesh;
	public SpriteRenderer TextMesh;
	public SpriteRenderer CanvasBars;
	public SpriteRenderer ObstacleMesh;
	public SpriteRenderer MenuBG;

	/// <summary>
	/// These materials are filled in Start from the renderers' sharedMaterials, so they are null
	/// until Start has run.
	/// </summary>
	[HideInInspector]
	public Material blockTrailMaterial;
	[HideInInspector]
	public Material playerMaterial;
	[HideInInspector]
	public Material timeObjectMaterial;
	[HideInInspector]
	public Material ButtonMaterial_Icons;
	[HideInInspector]
	public Material CanvasBGButtonsMaterial;
	[HideInInspector]
	public Material TextMaterial;
	[HideInInspector]
	public Material top_Bar_Material;
	[HideInInspector]
	public Material ObstacleMaterial;
	[HideInInspector]
	public Material MenuBackgroundMaterial;
    public Text[] themeTextButton;

    private Color CameraColor;

	public Material GetTop_Bar_Material()
	{
		return top_Bar_Material;
	}

	public Material GetPlayerMaterial()
	{
		return playerMaterial;
	}

	private enum GameTheme
	{
		light = 0,
		dark = 1
	}

	void Awake()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
		blockTrailMaterial = blockerMesh.sharedMaterial;
		playerMaterial = playerMesh.sharedMaterial;
		ButtonMaterial_Icons = CanvasInnerButtonsMesh.sharedMaterial;
		CanvasBGButtonsMaterial = CanvasBGButtonsMesh.sharedMaterial;
		TextMaterial = TextMesh.sharedMaterial;
		top_Bar_Material = CanvasBars.sharedMaterial;
		ObstacleMaterial = ObstacleMesh.sharedMaterial;
		MenuBackgroundMaterial = MenuBG.sharedMaterial;

	    // With nothing saved the default 1 selects the dark theme.
	    gameTheme = (GameTheme)PlayerPrefs.GetInt("theme", 1);
    	setTheme();
    }
    
    void OnMouseDown()
    {
        setTheme();
    }
    
	public void changeTheme ()
	{
        SoundScript.instance.playClickedButton();
        // E.g. dark (1) plus 1 is 2, and 2 mod 2 wraps to light (0).
        gameTheme = (GameTheme)(((int)gameTheme + 1) % System.Enum.GetNames(typeof(GameTheme)).Length);
		setTheme();
	}

	public void changeThemeBackwards()
	{
		SoundScript.instance.playClickedButton();
		// The C# remainder keeps the sign, so light (0) minus 1 gives -1, which the check below
		// turns into the last value, dark (1).
		gameTheme = (GameTheme)(((int)gameTheme - 1) % System.Enum.GetNames(typeof(GameTheme)).Length);

        if (gameTheme == (GameTheme)(-1))
            gameTheme = (GameTheme)(System.Enum.GetNames(typeof(GameTheme)).Length - 1);

		setTheme();
	}

	void setTheme()
	{
        switch (gameTheme)
        {
            case GameTheme.light:
			    playerMaterial.color = hexToColor("00F1FFFF");
				top_Bar_Material.color = hexToColor("37274c");
				ObstacleMaterial.color = hexToColor("37274c");

				TextMaterial.color = hexToColor("000000FF");
				MenuBackgroundMaterial.color = hexToColor("eaeaea");
				CameraColor = hexToColor("eaeaea");
				ButtonMaterial_Icons.color = hexToColor("eaeaea");
				CanvasBGButtonsMaterial.color = hexToColor("444444FF");
				
				break;
            case GameTheme.dark:
			    CameraColor = hexToColor("242424FF");
				MenuBackgroundMaterial.color = CameraColor;
				playerMaterial.color = hexToColor("FFFFFFFF");
				TextMaterial.color = hexToColor("FFFFFFFF");
				
				CanvasBGButtonsMaterial.color = Color.white;
				top_Bar_Material.color = Color.white;
				ButtonMaterial_Icons.color = Color.black;
				
				ObstacleMaterial.color = Color.white;
				break;
        }

		// The camera background and the block trail share CameraColor, so the trail matches the
		// background in both themes.
		cam.backgroundColor = CameraColor;
		blockTrailMaterial.color = CameraColor;

        // The theme is saved on every call, including the one from Start.
        PlayerPrefs.SetInt("theme", (int)gameTheme);
		foreach(Text t in themeTextButton)
		{
			t.text = LocalizedStrings.GetString("Options",gameTheme.ToString());
		}
	}

	public Color getCameraColor()
	{
		return CameraColor;
	}

	/// <summary>
	/// Copies only the RGB of matColor onto each element's GUIText and GUITexture, keeping each
	/// one's own alpha.
	/// </summary>
	void setColorOfGUI(GameObject[] elements, Color matColor)
	{
        foreach (GameObject go in elements)
        {
            if (go.GetComponent<GUIText>() != null)
                go.GetComponent<GUIText>().color = new Color(matColor.r, matColor.g, matColor.b, go.GetComponent<GUIText>().color.a);
            if (go.GetComponent<GUITexture>() != null)
                go.GetComponent<GUITexture>().color = new Color(matColor.r, matColor.g, matColor.b, go.GetComponent<GUITexture>().color.a);
        }
    }

	/// <summary>
	/// Strips 0x, #, &lt;color= and &gt; wrappers, then reads hex digit pairs as red, green, blue
	/// and, with exactly 8 digits, alpha, which is 255 otherwise; e.g. "#FF000080" gives red 255
	/// with alpha 128. Fewer than six digits makes Substring throw.
	/// </summary>
	public static Color hexToColor(string hex)
	{
		hex = hex.Replace ("0x", string.Empty);
		hex = hex.Replace ("#", string.Empty);
		hex = hex.Replace ("<color=", string.Empty);
		hex = hex.Replace (">", string.Empty);
		byte a = 255;
		byte r = byte.Parse(hex.Substring(0,2), NumberStyles.HexNumber);
		byte g = byte.Parse(hex.Substring(2,2), NumberStyles.HexNumber);
		byte b = byte.Parse(hex.Substring(4,2), NumberStyles.HexNumber);
		if (hex.Length == 8) { 
			a = byte.Parse (hex.Substring (6, 2), NumberStyles.HexNumber);
		}
		return new Color32(r, g, b, a);
	}
}
