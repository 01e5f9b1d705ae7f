/*
 * Switches between two sets of objects each time the shared AlternateOnScore.alternate flag flips,
 * polling it every frame and acting only on a change. At start it may swap the odd and even sets,
 * picks a fixed coin flip for a third set, and shifts the odd and even objects sideways by up to
 * 3.2 units.
 */
using UnityEngine;

public class AlternateGameObjectOnScore : MonoBehaviour
{
    public GameObject[] active_Even;
	public GameObject[] active_Odd;
    public GameObject[] RandomIf_OddOrEven;
    public GameObject[] fiftyPercentChanceToSpawn;
	bool alternate_local = true;
	public bool randomizeJumperPosition = true;
	bool randomJumperBool = true;
	// Use this for initialization
	void Start ()
	{
		randomJumperBool = Random.Range(0, 2) == 1 ? true : false;

		// Starting from the opposite of the flag makes the first Update see a change and set every
		// object's state at once.
		alternate_local = !AlternateOnScore.alternate;
		if (Random.Range(0, 2) == 1)
		{
			GameObject[] temp = active_Odd;
			active_Odd = active_Even;
			active_Even = temp;
		}
		RandomizeJumperPosition();
	}

	void RandomizeJumperPosition()
	{
		if (randomizeJumperPosition == false)
			return;

		foreach (GameObject os in active_Odd)
		{
			os.gameObject.transform.localPosition += new Vector3(Random.Range(-3.2f, 3.2f), 0, 0);
		}

		foreach (GameObject es in active_Even)
		{
			es.gameObject.transform.localPosition += new Vector3(Random.Range(-3.2f, 3.2f), 0, 0);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (alternate_local == AlternateOnScore.alternate)
			return;
		alternate_local = AlternateOnScore.alternate;
		foreach (GameObject os in active_Odd)
		{
			os.gameObject.SetActive(alternate_local);
		}

		foreach (GameObject es in active_Even)
		{
			es.gameObject.SetActive(!alternate_local);
		}

		foreach (GameObject es in RandomIf_OddOrEven)
		{
			es.gameObject.SetActive(!alternate_local == randomJumperBool);
		}

		foreach (GameObject jos in fiftyPercentChanceToSpawn)
		{
			// An object that was on is always turned off, so none stays shown across two flips; an
			// object that was off comes on with even odds.
			if (jos.gameObject.activeSelf)
			{
				jos.gameObject.SetActive(false);
				continue;
			}
			jos.gameObject.SetActive(Random.Range(0, 2) == 1 ? true : false);			
		}
	}
}
