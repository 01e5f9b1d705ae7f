/*
 * Holds a caught ball on a circular orbit around this object until a mouse press launches it.
 * CatchBall scores one point only the first time this catcher is hit, stores the ball and starts
 * the MoveBall coroutine; ReleaseBall starts the game, stops the orbit, clears the ball so the
 * coroutine loop ends, and pushes the ball away from the center.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BallCatcher : MonoBehaviour {

	private BallMovement ball;
    private bool hasBeenHitBefore = false;

	// Update is called once per frame
	void Update () {

        if (Input.GetMouseButtonDown(0) && ball != null)
        {
            ReleaseBall();
        }
	}

    public void ReleaseBall()
    {
        GameManagerSlingshot.instance.StartGame();
        StopCoroutine("MoveBall");

        // The push points from this object's center to the ball's current spot, so the ball flies
        // straight outward with a force of 850.
        Vector3 push = 850 * ((Vector2)ball.transform.position - (Vector2)transform.position).normalized;

        ball.ReleaseBallFromBallCatcher();
        ball.GetComponent<Rigidbody2D>().AddForce(push);
        ball = null;
    }

    public void CatchBall(BallMovement ball)
    {
        if(hasBeenHitBefore == false)
        {
            hasBeenHitBefore = true;
            GameManagerSlingshot.instance.incrementScore(1);
        }

        this.ball = ball;
        StartCoroutine("MoveBall");
    }

    IEnumerator MoveBall()
    {
        Vector2 trigPoint = (Vector2)ball.transform.position - (Vector2)transform.position;

        float xPos = trigPoint.x;
        float yPos = trigPoint.y;
        float c = Mathf.Sqrt(Mathf.Pow(xPos, 2) + Mathf.Pow(yPos, 2));

        // Turns the catch point into an angle: Acos gives 0 to π from x over the distance, and the
        // sign of y puts it below the axis, e.g. the point (0, -1) gives -π/2.
        float timeCounter = Mathf.Sign(yPos) * Mathf.Acos(xPos / c);

        float acceleration = 0.2f;

        while (ball != null)
        {
            if (acceleration < 1)
                acceleration += 0.024f;

            // Acceleration ramps from 0.2 by 0.024 a frame until just over 1, and the sign of the
            // starting x offset sets the turning direction.
            timeCounter += 3.3f * Time.deltaTime * acceleration * Mathf.Sign(trigPoint.x);

            // The orbit radius is the catcher's world scale plus 0.3 on each axis, so a
            // non-uniform scale gives an ellipse.
            float x = (Mathf.Cos(timeCounter) * (transform.lossyScale.x + 0.3f)) + transform.position.x;
            float y = (Mathf.Sin(timeCounter) * (transform.lossyScale.y + 0.3f)) + transform.position.y;
            float z = ball.transform.position.z;
            ball.transform.position = new Vector3(x, y, z);

            yield return new WaitForEndOfFrame();
        }
    }

}
