using UnityEngine;

public class ControlPlayer : MonoBehaviour
{
    public BallMovement player;  // so we can reference the ball to drag

    void OnMouseDown() {player.OnMouseDown();}  // called when the player wants to drag the ball
    void OnMouseUp() {player.OnMouseUp();}  // called when the player lets go of the ball

    /// <summary>
    /// Runs each physics step: the handle moves onto the ball before the drag update is passed on.
    /// </summary>
    void trackPlayer()
    {
        transform.position = player.gameObject.transform.position;
    }

    void FixedUpdate()
    {
        trackPlayer();
        player.OnMouseMoved();
    }
}
