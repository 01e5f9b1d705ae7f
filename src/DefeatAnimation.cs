/*
 * Plays a defeat effect: a coroutine started in Start grows the sprite by 0.055 and cuts its alpha
 * by 0.035 each frame, so an opaque sprite is invisible after 29 frames.
 */
using UnityEngine;
using System.Collections;

public class DefeatAnimation : MonoBehaviour {

    SpriteRenderer spriteRend;

	// Use this for initialization
	void Start () {
        spriteRend = GetComponent<SpriteRenderer>();
        StartCoroutine(animate());
	}

    IEnumerator animate()
    {
        while(true)
        {
            yield return new WaitForEndOfFrame();
            transform.localScale = new Vector3(transform.localScale.x + 0.055f, transform.localScale.y + 0.055f, 1);
            spriteRend.color = new Color(spriteRend.color.r, spriteRend.color.g, spriteRend.color.b, spriteRend.color.a - 0.035f);
        }
    }
}
