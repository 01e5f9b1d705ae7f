/*
 * A play button: press swaps to the pressed texture and stops the Animator, release restores the
 * idle texture and starts the game, and enabling restarts the Animator.
 */
using UnityEngine;

public class PlayButtonAnimation : MonoBehaviour {

    public GameManagerSlingshot gameManager;

    public Texture idleTexture;
    public Texture pressedTexture;

    Animator animator;

    void OnEnable()
    {
        animator = GetComponent <Animator> ();
        animator.enabled = true;
    }


    void OnMouseDown()
    {
        GetComponent<GUITexture>().texture = pressedTexture;
        animator.enabled = false;
    }

    void OnMouseUp()
    {
        GetComponent<GUITexture>().texture = idleTexture;
        gameManager.StartGame();

    }
}
