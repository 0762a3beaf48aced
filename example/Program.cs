using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Utiltiy;

/// <summary>
/// Plays the game's scenes as the engine would, taking the player's input as commands, one a line,
/// from standard input; the README lists them.
/// </summary>
public static class Commands
{
	static void Main()
	{
		string line;
		while ((line = Console.ReadLine()) != null)
			Execute(line);
	}

	/// <summary>
	/// Echoes the command and plays it; what the scripts print follows. A wrong command or name is
	/// said and play goes on.
	/// </summary>
	public static void Execute(string line)
	{
		Console.WriteLine("> " + line);
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		try
		{
			switch (words.FirstOrDefault())
			{
				case null:
					break;
				case "load":
					Load(words[1]);
					break;
				case "wait":
					StandInEngine.Play(Number(words[1]));
					break;
				case "axis":
					CFInput.SetAxis(words[1], Number(words[2]));
					break;
				case "touch":
					if (!StandInEngine.Touch(Find(words[1]), Find(words[2])))
						Console.WriteLine(words[1] + " and " + words[2] + " cannot meet: one is inactive or has no enabled collider");
					break;
				case "send":
					Find(words[1]).SendMessage(words[2]);
					break;
				case "show":
					Show(Find(words[1]));
					break;
				case "state":
					Console.WriteLine("level " + LevelState.CurrentLevel + ", cleared " + LevelState.levelCleared() + ", arrow " + LevelState.isArrowNeeded() + ", pointer " + LevelState.pointer);
					break;
				default:
					Console.WriteLine("unknown command: " + words[0] + " (load, wait, axis, touch, send, show, state)");
					break;
			}
		}
		catch (IndexOutOfRangeException)
		{
			Console.WriteLine("a word is missing: " + line);
		}
		catch (FormatException)
		{
			Console.WriteLine("not a number: " + line);
		}
		catch (ArgumentException e)
		{
			Console.WriteLine(e.Message);
		}
	}

	/// <summary>
	/// The first object of the scene with that name, inactive ones too.
	/// </summary>
	public static GameObject Find(string name)
	{
		GameObject found = StandInEngine.Objects.FirstOrDefault(go => go.name == name);
		if (found == null)
			throw new ArgumentException("no object named " + name);
		return found;
	}

	/// <summary>
	/// A level is chosen on the menu before the gameplay scene loads.
	/// </summary>
	static void Load(string scene)
	{
		int level = 0;
		if (scene != "menu" && (!int.TryParse(scene, out level) || level < 1 || level > 15))
			throw new ArgumentException("no scene " + scene + ": load menu, or a level from 1 to 15");
		StandInEngine.Clear();
		if (level == 0)
		{
			Scenes.Menu();
			return;
		}
		LevelState.CurrentLevel = level;
		Scenes.Gameplay(level);
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Show(GameObject go)
	{
		string state = go.activeInHierarchy ? "active" : go.activeSelf ? "under an inactive parent" : "inactive";
		Console.WriteLine(go.name + ": " + state + ", at " + go.transform.position + ", facing " + go.transform.forward);
		if (go.GetComponent<Text>() is Text text)
			Console.WriteLine("  Text: " + text.text);
		if (go.GetComponent<Slider>() is Slider slider)
			Console.WriteLine("  Slider: " + slider.value);
		if (go.GetComponent<HingeJoint>() is HingeJoint hinge)
			Console.WriteLine("  HingeJoint limits: " + hinge.limits.min + " to " + hinge.limits.max);
		if (go.GetComponent<Rigidbody>() is Rigidbody body)
			Console.WriteLine("  Rigidbody: velocity " + body.velocity + ", " + body.constraints);
		if (go.GetComponent<AudioSource>() is AudioSource audio)
			Console.WriteLine("  AudioSource volume: " + audio.volume);
		if (go.GetComponent<Animator>() is Animator animator)
			Console.WriteLine("  Animator: " + string.Join(", ", animator.m_Parameters.Select(p => p.Key + " " + p.Value)));
	}
}
