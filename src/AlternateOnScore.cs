/*
 * Holds the static alternate flag that this and other scripts poll each frame. When the flag
 * changes, Update turns odd jumpers on to match it and even jumpers opposite, sets a third group
 * by a coin flip fixed at start, and toggles the fifty-percent group. Start may swap the odd and
 * even sets and shifts them sideways by up to 3.2 units.
 */
using UnityEngine;

public class AlternateOnScore : MonoBehaviour
{
    public JumperObstacle[] jumpers_even;
	public JumperObstacle[] jumpers_odd;
    public JumperObstacle[] jumpers_RandomIfEvenOrOdd;
    public JumperObstacle[] fiftyPercentChanceToSpawn;
	bool alternate_local = true;
	public bool randomizeJumperPosition = true;
	bool randomJumperBool = true;
	public static bool alternate = true;
	// Use this for initialization
	void Start ()
	{
		randomJumperBool = Random.Range(0, 2) == 1 ? true : false;

		// Starting opposite to the flag forces the first Update to apply every jumper's state.
		alternate_local = !alternate;
		if (Random.Range(0, 2) == 1)
		{
			JumperObstacle[] temp = jumpers_odd;
			jumpers_odd = jumpers_even;
			jumpers_even = temp;
		}
		RandomizeJumperPosition();
	}

	void RandomizeJumperPosition()
	{
		if (randomizeJumperPosition == false)
			return;

		foreach (JumperObstacle os in jumpers_odd)
		{
			os.gameObject.transform.localPosition += new Vector3(Random.Range(-3.2f, 3.2f), 0, 0);
		}

		foreach (JumperObstacle es in jumpers_even)
		{
			es.gameObject.transform.localPosition += new Vector3(Random.Range(-3.2f, 3.2f), 0, 0);
		}
	}

	// Update is called once per frame
	void Update ()
	{
		if (alternate_local == alternate)
			return;
		alternate_local = alternate;

		foreach (JumperObstacle os in jumpers_odd)
		{
			os.gameObject.SetActive(alternate_local);
		}

		foreach (JumperObstacle es in jumpers_even)
		{
			es.gameObject.SetActive(!alternate_local);
		}

		foreach (JumperObstacle es in jumpers_RandomIfEvenOrOdd)
		{
			// With randomJumperBool true this group follows the even set, with false it follows
			// the odd set.
			es.gameObject.SetActive(!alternate_local == randomJumperBool);
		}

		foreach (JumperObstacle jos in fiftyPercentChanceToSpawn)
		{
			if (jos.gameObject.activeSelf)
			{
				jos.gameObject.SetActive(false);
				continue;
			}
			jos.gameObject.SetActive(Random.Range(0, 2) == 1 ? true : false);
		}
	}
}
