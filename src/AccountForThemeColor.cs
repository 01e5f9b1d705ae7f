using UnityEngine;

public class AccountForThemeColor : MonoBehaviour
{
    void Start()
    {
		if (GetComponent<MeshRenderer>() != null)
		{
			// Writes to the shared material, so every renderer using this material is tinted, not
			// just this one.
			GetComponent<MeshRenderer>().sharedMaterial.color = new Color(0.5f, 0, 0);
		}
	}

	// Update is called once per frame
	void Update ()
    {

	}
}
