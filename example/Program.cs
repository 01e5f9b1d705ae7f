using System;
using UnityEngine;

public static class Program
{
	public const string PrefsFile = "prefs.txt";

	public static void Main()
	{
		PlayerPrefs.Load(PrefsFile);
		Scene.Build();
		// The first frame runs before any input, as in Unity.
		Engine.Step();
		string line;
		while ((line = Console.ReadLine()) != null) Host.Run(line);
		PlayerPrefs.Save(PrefsFile);
	}
}
