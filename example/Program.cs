using System;
using UnityEngine;

public static class Program
{
	public const string PrefsFile = "prefs.txt";

	public static void Main()
	{
		PlayerPrefs.Load(PrefsFile);
		Scene.Build();
		string line;
		while ((line = Console.ReadLine()) != null) Host.Run(line);
		PlayerPrefs.Save(PrefsFile);
	}
}
