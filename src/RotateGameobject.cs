using UnityEngine;

public class RotateGameobject : MonoBehaviour {
	public float rotationSpeed;
	
	// Update is called once per frame
	void Update () {
		// Speed is divided by 10, e.g. 450 turns 45 degrees per second about Z.
		transform.Rotate (Vector3.forward, rotationSpeed / 10 * Time.deltaTime);
	}
}
