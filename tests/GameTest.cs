using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Launches the example's scene as the host does and drives it with the host's commands; a test
/// fails when a script's callback threw.
/// </summary>
public abstract class GameTest : IDisposable
{
	protected StringWriter output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
	}

	protected void Launch()
	{
		Engine.Reset();
		SoundScript.toggle = true;
		AudioListener.volume = 1;
		CameraFollow.isCameraRunning = false;
		HideAdButtonIfAdNotReady.cooldown = 0;
		Advertisement.nextResult = null;
		Social.scores.Clear();
		UnityEngine.Random.InitState(3);
		Scene.Build();
		Run("frames 2");
	}

	public void Dispose() => Assert.Empty(Engine.exceptions);

	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Host.Run(line);
	}

	protected static GameManagerSlingshot Manager => GameManagerSlingshot.instance;

	/// <summary>
	/// An object by name, or by a path from an active object down through its children.
	/// </summary>
	protected static GameObject Obj(string path)
	{
		string[] names = path.Split('/');
		GameObject g = GameObject.Find(names[0]);
		foreach (string n in names.Skip(1))
			g = g.GetComponentsInChildren<Transform>(true).First(t => t.name == n).gameObject;
		return g;
	}

	protected static string TextOf(string path) => Obj(path).GetComponent<Text>().text;
	protected static bool Shows(string panel) => UIManager.instance.panels[(int)Enum.Parse<MenuMode>(panel)].activeSelf;
	protected static bool Played(string clip) => Obj("Sound").GetComponents<AudioSource>().Any(a => a.clip.name == clip && a.isPlaying);
	protected static GameObject Ball => Obj("Player(Clone)");

	protected static void Drag(int x, int y) => Run("down Handle", "mouse " + x + " " + y, "frames 2", "up Handle");
}
