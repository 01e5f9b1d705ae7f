using UnityEngine;

[RequireComponent(typeof(Rigidbody2D))]
public class BallMovement : MonoBehaviour
{
	public float launchForce = 6f;
	public float maxPull = 3f;
	Rigidbody2D rb;
	bool isPulling;
	bool hasBeenLaunched;
	Vector2 pull;

	void Awake()
	{
		rb = GetComponent<Rigidbody2D>();
		// Rests where it spawned until the first launch.
		rb.isKinematic = true;
	}

	void Start()
	{
		CameraFollow.instance.player = gameObject;
	}

	public void OnMouseDown()
	{
		if (hasBeenLaunched)
			return;
		isPulling = true;
		pull = Vector2.zero;
	}

	/// <summary>
	/// Called every physics step; the pull is the way from the pointer to the ball, at most maxPull long.
	/// </summary>
	public void OnMouseMoved()
	{
		if (!isPulling)
			return;
		pull = (Vector2)transform.position - (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition);
		if (pull.magnitude > maxPull)
			pull = pull.normalized * maxPull;
	}

	public void OnMouseUp()
	{
		if (!isPulling)
			return;
		OnMouseMoved();
		isPulling = false;
		hasBeenLaunched = true;
		rb.isKinematic = false;
		// Flung against the pull, like a slingshot.
		rb.velocity = pull * launchForce;
		GameManagerSlingshot.instance.StartGame();
	}

	public void ReleaseBallFromBallCatcher()
	{
		rb.isKinematic = false;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		BallCatcher catcher = other.GetComponent<BallCatcher>();
		if (catcher == null || rb.isKinematic)
			return;
		rb.velocity = Vector2.zero;
		rb.isKinematic = true;
		catcher.CatchBall(this);
	}
}
