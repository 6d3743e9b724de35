// The engine's part of the game: loads the scenes that Scenes builds, runs frames, and takes the
// head's gaze, the Cardboard trigger and the passing of time from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Game
{
	public const float Step = 1f / 30;

	/// <summary>The head centre that `look` turns; the reticle is its child straight ahead.</summary>
	public static Transform gaze;

	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null && Command(line))
		{
		}
		// Unity writes PlayerPrefs when a game closes.
		PlayerPrefs.Save();
	}

	/// <summary>A new start of the program: MainMenu is loaded and one frame is run.</summary>
	public static void Start()
	{
		EngineHost.Reset();
		GameStatic.gameStarted = GameStatic.GPGSLogged = false;
		EngineHost.sceneBuilder = Load;
		Load("MainMenu");
		EngineHost.Frame(Step);
	}

	private static void Load(string scene)
	{
		Console.WriteLine("scene " + scene);
		if (scene == "MainMenu")
		{
			Scenes.MainMenu();
		}
		else
		{
			Scenes.DockScene();
		}
	}

	/// <summary>Runs one command and the frame after it; false once the game has asked to quit.</summary>
	public static bool Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault())
		{
			case "look":
				Look(words.Length > 1 ? words[1] : null);
				break;
			case "pull":
				Cardboard.SDK.PullTrigger();
				break;
			case "wait":
				int frames = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Step);
				for (int i = 1; i < frames && !EngineHost.quitRequested; i++)
				{
					EngineHost.Frame(Step);
				}
				break;
			case "show":
				foreach (Component c in EngineHost.Live<Component>())
				{
					string text = c is Text t ? t.text : c is TextMesh m ? m.text : null;
					if (text != null)
					{
						Console.WriteLine(Path(c.transform) + ": " + text.Replace("\n", " / "));
					}
				}
				break;
			default:
				Console.WriteLine("commands: look NAME, look, pull, wait SECONDS, show");
				break;
		}
		EngineHost.Frame(Step);
		return !EngineHost.quitRequested;
	}

	private static void Look(string name)
	{
		GameObject looked = name == null ? null : GameObject.Find(name);
		if (name != null && looked == null)
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		Look(looked);
	}

	/// <summary>Turns the head so that the reticle lies on the line to the object, or to the empty sky.</summary>
	public static void Look(GameObject looked)
	{
		gaze.rotation = looked == null ? Quaternion.LookRotation(Vector3.up, Vector3.back)
			: Quaternion.LookRotation(looked.transform.position - gaze.position, Vector3.up);
	}

	public static string Path(Transform t) => t.parent == null ? t.gameObject.name : Path(t.parent) + "/" + t.gameObject.name;
}
