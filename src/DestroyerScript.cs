using UnityEngine;

public class DestroyerScript : MonoBehaviour
{
    void Start()
    {
        GetComponent<MeshRenderer>().enabled = false;  // hides the square on screen
    }

	void OnTriggerEnter2D (Collider2D other)
	{
        if (other.tag == "Player")
        {
            GameManagerSlingshot.instance.SetupScoreScreen();  // lose
            return;
        }
        // Anything else entering must have a parent; the whole parent is removed.
        Destroy (other.gameObject.transform.parent.gameObject);  // destroys the segment that fell off screen
	}
}
