// The host: does the part of Unity's player that the game needs. It starts at MainMenu, runs
// frames, feeds typed commands as input and prints the labels that changed, and each scene load.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public class Host
{
	private readonly TextWriter output;
	private readonly Dictionary<UILabel, string> shown = new Dictionary<UILabel, string>();
	private string scene;

	public Host(TextWriter output)
	{
		this.output = output;
		Scenes.Register();
		Engine.Start("MainMenu");
		Frames(1);
		Report();
	}

	/// <summary>Runs one typed command; false when it is not known.</summary>
	public bool Do(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		switch (words[0])
		{
			case "wait":
				Frames(Mathf.RoundToInt(Number(words, 1) / Engine.FrameTime));
				break;
			case "space":
				Input.PressKey(KeyCode.Space);
				Frames(1);
				break;
			case "swipe":
				Swipe(new Vector2(Number(words, 1), Number(words, 2)), Number(words, 3));
				break;
			case "click":
				string name = string.Join(" ", words.Skip(1));
				GameObject button = GameObject.Find(name);
				if (!button)
				{
					output.WriteLine("No button named " + name + " is showing.");
					return true;
				}
				button.SendMessage("OnClick");
				Frames(1);
				break;
			case "play":
				if (words.Length > 1) Toolbox.Levels.SetLevel(int.Parse(words[1]));
				Toolbox.Levels.LoadLevel();
				Frames(3);
				break;
			case "store":
				LevelLoading.InitiateLoad("Store");
				Frames(3);
				break;
			default:
				return false;
		}
		Report();
		return true;
	}

	private static float Number(string[] words, int index)
	{
		return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : 1f;
	}

	/// <summary>A touch from the screen's middle, moved by (dx, dy) pixels over the given seconds.</summary>
	private void Swipe(Vector2 move, float seconds)
	{
		Vector2 start = new Vector2(Screen.width / 2f, Screen.height / 2f);
		int frames = Math.Max(2, Mathf.RoundToInt(seconds / Engine.FrameTime));
		for (int i = 0; i < frames; i++)
			Input.FeedTouch(start + move * (i / (frames - 1f)), i == 0 ? TouchPhase.Began : i == frames - 1 ? TouchPhase.Ended : TouchPhase.Moved);
		Frames(frames);
	}

	private void Frames(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Engine.Step();
			if (scene != Application.loadedLevelName)
			{
				scene = Application.loadedLevelName;
				output.WriteLine("== " + scene + " ==");
				Report();
			}
		}
	}

	/// <summary>Prints each showing label whose text changed, or that came into view, since last shown.</summary>
	private void Report()
	{
		foreach (UILabel label in Engine.Objects.Select(o => o.GetComponent<UILabel>()).Where(l => l).ToList())
		{
			string text = label.gameObject.activeInHierarchy ? label.text : null;
			string last;
			shown.TryGetValue(label, out last);
			if (!string.IsNullOrEmpty(text) && text != last) output.WriteLine(label.gameObject.name + ": " + text);
			shown[label] = text;
		}
	}
}
