using UnityEngine;

public class TrailBlocker : MonoBehaviour {
    SpriteRenderer spriteRenderer;

    // Use this for initialization
    void Start () {
        spriteRenderer= GetComponent<SpriteRenderer> ();
    }

    // Update is called once per frame
    void Update () {
        // Copied every frame so later camera background colour changes are still matched.
        spriteRenderer.color = ScreenEdgeColliders.instance.gameObject.GetComponent<Camera> ().backgroundColor;
    }
}
