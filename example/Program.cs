// The start: loads the scene, then runs the commands read from standard input, one a line.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Scene.Load();
		Run(Console.In, Console.Out);
	}

	/// <summary>
	/// frame [N]; hold KEY; release KEY; tap KEY; click X Y; type X Y TEXT; scroll X Y DY; touch X Y; untouch; show.
	/// Tap, click, type and scroll run one frame with that input; coordinates are GUI pixels, origin top-left.
	/// </summary>
	public static void Run(TextReader input, TextWriter output)
	{
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) continue;
			try
			{
				Execute(words, output);
			}
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException)
			{
				output.WriteLine("error: " + line.Trim() + ": " + e.Message);
			}
		}
	}

	static void Execute(string[] words, TextWriter output)
	{
		switch (words[0])
		{
			case "frame":
				int count = words.Length > 1 ? int.Parse(words[1]) : 1;
				for (int i = 0; i < count; i++) Engine.Frame();
				break;
			case "hold": Engine.Hold(Key(words[1])); break;
			case "release": Engine.Release(Key(words[1])); break;
			case "tap": Engine.Tap(Key(words[1])); break;
			case "click": Engine.Click(float.Parse(words[1]), float.Parse(words[2])); break;
			case "type": Engine.Type(float.Parse(words[1]), float.Parse(words[2]), words.Length > 3 ? words[3] : ""); break;
			case "scroll": Engine.Scroll(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3])); break;
			case "touch": Engine.Touch(float.Parse(words[1]), float.Parse(words[2])); break;
			case "untouch": Engine.Untouch(); break;
			case "show":
				foreach (string thing in Engine.Screen) output.WriteLine(thing);
				foreach (string sound in Engine.TakeSounds()) output.WriteLine("sound " + sound);
				break;
			default: throw new ArgumentException("unknown command");
		}
	}

	static KeyCode Key(string name) { return Enum.Parse<KeyCode>(name, true); }
}
