/*
 * Swings this anchor back and forth about Z each frame while scaling the linked RotateGameobject's
 * spin speed with the swing, and can slide the object upward 10 units over 500 frames, then
 * destroy it.
 */
using UnityEngine;
using System.Collections;

public class RotateSunAnchor : MonoBehaviour {
	public static RotateSunAnchor instance;
	public RotateGameobject sunRotation;

	private float sunStartRotation;
	void Start(){
		instance = this;
		sunStartRotation = sunRotation.rotationSpeed;
		StartCoroutine (rotateSun ());
	}

	private IEnumerator rotateSun(){
		float degree=Random.Range(0,360);
		while(true){
			degree = (degree + 0.005f) % (360);
			
			transform.rotation = Quaternion.Euler(0, 0, 55*Mathf.Sin(degree)); //maxRotation == 55 degrees

			// The multiplier runs from 0.04 when the sine is 0 up to 1.44 at its peak.
			sunRotation.rotationSpeed = sunStartRotation*Mathf.Pow(0.2f+Mathf.Abs(Mathf.Sin(degree)),2);
			yield return new WaitForEndOfFrame();
		}

	}

	public void removeSun(){
		StartCoroutine (moveUp ());
	}

	private IEnumerator moveUp(){
		for(int i =0;i<500;i++){
			transform.position+=new Vector3(0,.02f,0);
			yield return new WaitForEndOfFrame ();

		}
		Destroy (gameObject);
	}
}
