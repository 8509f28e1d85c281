// The start: plays Unity's part for the game. It builds each scene, runs the frames, takes touches typed on
// standard input and prints what the screen shows as text.
//   frames N             N frames with no input
//   touch N F [F]        N frames with one or two fingers down; F is x,y,phase or x,y,phase,dx,dy
//                        (phase: began, moved, stationary or ended; a finger moves by dx,dy each frame)
//   escape               one frame in which Escape (the phone's Back key) comes up
using System;
using System.Globalization;
using System.Text;
using UnityEngine;

public static class Program
{
	static readonly StringBuilder output = new StringBuilder();

	public static void Main()
	{
		Open();
		Console.Write(Take());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Console.Write(Run(line));
	}

	// Hooks the start into the engine and opens the game afresh at scene 0.
	public static void Open()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Screen.width = 800;
		Screen.height = 480;
		Engine.build = Loaded;
		Engine.played = clip => output.AppendLine("sound " + clip.name);
		Engine.Reset(0);
	}

	// Runs one line of input and returns what it printed.
	public static string Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		int count = words.Length > 1 ? int.Parse(words[1]) : 1;
		if (words.Length == 0)
			return "";
		else if (words[0] == "frames")
			Frames(count, new string[0], false);
		else if (words[0] == "touch" && words.Length > 2)
			Frames(count, words[2..], false);
		else if (words[0] == "escape")
			Frames(1, new string[0], true);
		else
			return "lines: frames N | touch N x,y,phase[,dx,dy] [x,y,phase[,dx,dy]] | escape\n";
		Show();
		return Take();
	}

	static void Frames(int count, string[] fingers, bool escape)
	{
		for (int frame = 1; frame <= count && !Engine.quit; frame++)
		{
			Touch[] touches = new Touch[fingers.Length];
			for (int i = 0; i < fingers.Length; i++)
			{
				string[] parts = fingers[i].Split(',');
				Vector2 delta = parts.Length > 4 ? new Vector2(float.Parse(parts[3]), float.Parse(parts[4])) : new Vector2(0, 0);
				touches[i].position = new Vector2(float.Parse(parts[0]) + delta.x * frame, float.Parse(parts[1]) + delta.y * frame);
				touches[i].deltaPosition = delta;
				touches[i].phase = Enum.Parse<TouchPhase>(parts[2], true);
			}
			Engine.Frame(touches, escape);
			if (Engine.quit)
				output.AppendLine("quit");
		}
	}

	static void Loaded(int n)
	{
		Scenes.Build(n);
		output.AppendLine("scene " + n);
		foreach (GUITexture button in Scenes.All<GUITexture>())
		{
			Rect r = button.pixelInset;
			output.AppendLine(string.Format("  {0} at {1},{2} size {3}x{4}", button.name, r.x, r.y, r.width, r.height));
		}
	}

	static void Show()
	{
		foreach (GUIText text in Scenes.All<GUIText>())
			output.AppendLine("text " + text.name + ": " + text.text);
		foreach (GUITexture button in Scenes.All<GUITexture>())
			if (button.enabled && button.texture != null)
			{
				Color c = button.color;
				output.AppendLine(string.Format("image {0}: {1} at {2},{3} color {4:0.0} {5:0.0} {6:0.0} {7:0.0}",
					button.name, button.texture.name, button.pixelInset.x, button.pixelInset.y, c.r, c.g, c.b, c.a));
			}
		Balon ball = Scenes.Find<Balon>();
		if (ball != null)
			output.AppendLine("ball " + ball.transform.position + " por1 " + ball.por1.transform.position + " por2 " + ball.por2.transform.position);
	}

	static string Take()
	{
		string text = output.ToString();
		output.Clear();
		return text;
	}
}
