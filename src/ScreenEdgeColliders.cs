/*
 * Builds a closed EdgeCollider2D around an orthographic camera's view and publishes the view's
 * left, right and top limits as static world-space values. Start tints the camera from the theme,
 * builds the collider, then starts level generation. Update rebuilds the outline every frame so
 * collider and limits follow the camera.
 */
using UnityEngine;

public class ScreenEdgeColliders : MonoBehaviour {
	public static ScreenEdgeColliders instance;
	public static float x_min;
	public static float x_max;
	public static float y_max;

	public GameObject DestroyerGO;

	private EdgeCollider2D edge;
	[HideInInspector]
	public Camera cam;

	public GenerateLevel levelGenerator;

	void Awake()
	{
		instance = this;
	}

	void Start () {
		cam = GetComponent<Camera>();
		cam.backgroundColor = ChangeThemeScript.instance.getCameraColor();
		// create evdge colliders for ORTHOGRAPHIC camera
		AddCollider();

		levelGenerator.StartGenerate();
	}

	public void AddCollider()
	{
		if (cam == null)
		{
			Debug.LogError("Camera.main not found, failed to create edge colliders");
			return;
		}

		if (cam.orthographic == false)
		{
			Debug.LogError("Camera.main is not Orthographic, failed to create edge colliders");
			return;
		}

		// Corners sit 1000 pixels beyond the top and bottom of the screen, so the side walls reach
		// well past the visible area. Subtracting the camera position makes them offsets from this
		// object.
		Vector2 botLeft = cam.ScreenToWorldPoint(new Vector3(0, -cam.pixelHeight - 1000, cam.nearClipPlane)) - transform.position;
		Vector2 topLeft = cam.ScreenToWorldPoint(new Vector3(0, cam.pixelHeight + 1000, cam.nearClipPlane)) - transform.position;
		Vector2 topRight = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, cam.pixelHeight + 1000, cam.nearClipPlane)) - transform.position;
		Vector2 botRight = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, -cam.pixelHeight - 1000, cam.nearClipPlane)) - transform.position;
		
		x_min = topLeft.x;
		x_max = topRight.x;
		// Unlike the padded corners, y_max is the exact top edge of the screen.
		y_max = (cam.ScreenToWorldPoint(new Vector3(0, cam.pixelHeight, cam.nearClipPlane)) - transform.position).y;

		// find existing EdgeCollider2D component, or create it
		edge = GetComponent<EdgeCollider2D>() == null ? gameObject.AddComponent<EdgeCollider2D>() : GetComponent<EdgeCollider2D>();

		// set 4 points
		Vector2[] edgePoints = new[] { botLeft, topLeft, topRight, botRight, botLeft };
		// The array repeats botLeft to close the loop, so the bottom is a wall too.
		edge.points = edgePoints;
	}

	private void Update()
	{
		if (cam == null)
		{
			cam = GetComponent<Camera>();
			// A frame with no camera only fetches it and skips the rebuild.
			return;
		}

		// In this per-frame rebuild the bottom sits only 100 pixels below the screen.
		Vector2 botLeft = cam.ScreenToWorldPoint(new Vector3(0, -100, cam.nearClipPlane)) - transform.position;
		Vector2 topLeft = cam.ScreenToWorldPoint(new Vector3(0, cam.pixelHeight + 1000, cam.nearClipPlane)) - transform.position;
		Vector2 topRight = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, cam.pixelHeight + 1000, cam.nearClipPlane)) - transform.position;
		Vector2 botRight = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, -100, cam.nearClipPlane)) - transform.position;

		x_min = topLeft.x;
		x_max = topRight.x;
		y_max = (cam.ScreenToWorldPoint(new Vector3(0, cam.pixelHeight, cam.nearClipPlane)) - transform.position).y;

		if (DestroyerGO != null)
		{
			// Keeps the destroyer 80 pixels below the screen's bottom-left corner.
			DestroyerGO.transform.position = cam.ScreenToWorldPoint(new Vector3(0, -80f, 0));
		}

		Vector2[] edgePoints = new[] { botLeft, topLeft, topRight, botRight, botLeft };
		edge.points = edgePoints;
	}
}
