/*
 * Turns one typed line into input for the simulated scene. "frames" steps the engine. "tap" and
 * "key" set input that lasts one step, then step once. "mouse" only moves the pointer. "down",
 * "up", "press" and "call" invoke handlers on an active object found by name, without stepping.
 * "screen" prints the shown panels, texts and camera colours. Run turns a FormatException or
 * IndexOutOfRangeException from a bad or missing argument into one printed line, so the read loop
 * goes on.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Unity's part at run time: runs the frames and turns typed commands into touches, keys and the
/// calls that the scene's buttons make.
/// </summary>
public static class Host
{
	public static void Run(string line)
	{
		try { Command(line); }
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) { Console.WriteLine("bad arguments: " + line); }
	}

	static void Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		Console.WriteLine("> " + line);
		// Only commands whose second word names an object look it up; for frames, mouse and key
		// that word is a count, a coordinate or a key name.
		GameObject target = words.Length > 1 && words[0] != "frames" && words[0] != "mouse" && words[0] != "key" ? GameObject.Find(words[1]) : null;
		switch (words[0])
		{
			case "frames":
				int count = words.Length > 1 ? int.Parse(words[1]) : 1;
				for (int i = 0; i < count; i++) Engine.Step();
				break;
			case "tap":
				Input.mouseButtonDown = true;
				Engine.Step();
				break;
			case "mouse":
				// Invariant culture reads 540.5 with a dot on any system locale; no frame runs
				// here, so the new position is first seen at the next step.
				Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0);
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(words[1], out key)) { Console.WriteLine("unknown key " + words[1]); return; }
				Input.keysDown.Add(key);
				Engine.Step();
				break;
			case "down":
			case "up":
			case "press":
			case "call":
				if (target == null) { Console.WriteLine("no active object named " + (words.Length > 1 ? words[1] : "")); return; }
				if (words[0] == "call") target.SendMessage(words[2], words.Length > 3 ? words[3] : null);
				else if (words[0] == "press") foreach (IPointerDownHandler h in target.GetComponents<IPointerDownHandler>()) Engine.Call((Component)h, "OnPointerDown", new PointerEventData());
				else foreach (MonoBehaviour m in target.GetComponents<MonoBehaviour>()) Engine.Call(m, words[0] == "down" ? "OnMouseDown" : "OnMouseUp");
				break;
			case "screen":
				Console.WriteLine("panel: " + string.Join(", ", UIManager.instance.panels.Where(p => p != null && p.activeSelf).Select(p => p.name)));
				foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>()) Print(t, t.text);
				foreach (GUIText t in UnityEngine.Object.FindObjectsOfType<GUIText>()) Print(t, t.text);
				foreach (Camera c in UnityEngine.Object.FindObjectsOfType<Camera>()) Console.WriteLine(c.name + " background " + c.backgroundColor);
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}

	static void Print(Component c, string text)
	{
		// The parent prefix tells apart labels with the same name, such as the BestText under each
		// game mode button.
		string parent = c.transform.parent == null ? "" : c.transform.parent.name + "/";
		Console.WriteLine(parent + c.name + ": " + text.Replace(Environment.NewLine, " "));
	}
}
