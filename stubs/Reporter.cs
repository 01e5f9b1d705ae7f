// Stand-in for the in-game log viewer asset: it keeps the log lines printed so far; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class Reporter : MonoBehaviour
{
	public readonly List<string> logs = new List<string>();
	public int shownLines;

	void Awake() { Application.logMessageReceived += (message, stackTrace, type) => logs.Add(message); }

	public void OnGUIDraw() { shownLines = logs.Count; }
}
