/*
 * Activates one randomly chosen variation at start, each index equally likely since the int
 * Random.Range excludes the length; a null or empty array is skipped.
 */
using UnityEngine;

public class ChooseAVariation : MonoBehaviour
{
    public GameObject[] Variations;

	// Use this for initialization
	void Start ()
    {
        if (Variations == null || Variations.Length == 0) return;
        Variations[Random.Range(0, Variations.Length)].SetActive(true);
	}	
}
