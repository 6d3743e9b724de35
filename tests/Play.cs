using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game keeps static state (PlayerPrefs, CurrentPlayer.control, GameStatic, the live objects).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays the example's scenes through its commands, each test in a fresh data folder.</summary>
public abstract class Play : IDisposable
{
	private readonly TextWriter console = Console.Out;
	private readonly StringWriter output = new StringWriter();
	protected readonly string folder = Directory.CreateTempSubdirectory().FullName;

	protected Play()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", folder);
		Console.SetOut(output);
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Directory.Delete(folder, true);
	}

	/// <summary>Runs the commands and returns what they printed.</summary>
	protected string Do(params string[] commands)
	{
		output.GetStringBuilder().Clear();
		foreach (string command in commands)
		{
			Game.Command(command);
		}
		return output.ToString();
	}

	/// <summary>A new start of the program, past the VR tutorial and the Play Games hint.</summary>
	protected void Menu()
	{
		Game.Start();
		Do("pull", "pull");
	}

	protected void SignIn() => Do("look GPGS_LOG", "pull");

	/// <summary>Starts a game at a difficulty and waits out the level sign.</summary>
	protected string StartGame(string difficulty) => Do("look START", "pull", "wait 1", "look " + difficulty, "pull", "wait 3.2");

	protected static PlayerData Player => CurrentPlayer.control.playerData;

	protected static string Text(string name)
	{
		GameObject g = GameObject.Find(name);
		return g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>().text;
	}

	protected static List<ZombieHit> Zombies => EngineHost.Live<ZombieHit>().Where(z => !z.isDead()).ToList();

	protected static void Shoot(ZombieHit zombie, string part = "head")
	{
		Game.Look(zombie.transform.Find(part).gameObject);
		Game.Command("pull");
		Game.Command("wait 0.3");
	}

	/// <summary>Headshots every zombie until the level has none left, then waits out the next sign.</summary>
	protected static void ClearLevel()
	{
		string levelText = Text("Level");
		while (Text("Level") == levelText && !DockSceneControl.control.isGameFinished())
		{
			if (Zombies.Count == 0)
			{
				Game.Command("wait 0.3");
			}
			else
			{
				Shoot(Zombies[0]);
			}
		}
	}

	/// <summary>Fires at the sky until the clip is empty; the reload has then run for 0.3 s.</summary>
	protected void EmptyTheGun()
	{
		Do("look");
		for (int shot = 0; shot < 100 && Text("ammunitionText") != "0"; shot++)
		{
			Do("pull", "wait 0.3");
		}
		Assert.Equal("0", Text("ammunitionText"));
	}

	protected static bool Active(string name) => GameObject.Find(name) != null;
}
