/*
 * Spins the object about an axis through its own position, derived from the starting rotation's
 * quaternion z component, beginning at a random angle and turning speed degrees per second.
 */
using UnityEngine;

public class RotateTimeObject : MonoBehaviour {

	public Vector3 A;
	public Vector3 B;
	public float speed=45;
	void Start () {
		A = new Vector3 (0, 0, 0);
		B = new Vector3 (Mathf.Sin(-2*transform.rotation.z), Mathf.Cos(2*transform.rotation.z), 0);
		randomStartRotation ();

	}

	private void randomStartRotation(){
		Vector3 startpos=B-A;
		transform.RotateAround (transform.position, startpos, Random.Range (0, 360));
	}
	void Update () {
		Vector3 currentpos=B-A;
		transform.RotateAround (transform.position, currentpos, speed*Time.deltaTime) ;
	}
}
