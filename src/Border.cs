/*
 * Serializable minimum and maximum X and Y limits, editable as Inspector fields.
 */
using UnityEngine;
[System.Serializable]
public class Border {

	public float minX;
	public float maxX;
	public float minY;
	public float maxY;
}
