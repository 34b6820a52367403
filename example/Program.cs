/*
 * Reads commands from standard input, one per line, and turns each into simulated input through
 * Host followed by engine frames through Scenes.Frame, which also loads any level asked for during
 * that frame. Main builds scene 1 when the first argument is exactly "editor", otherwise scene 0,
 * then reads until end of input. Blank lines and lines starting with # are skipped. A command that
 * throws has its exception printed and reading goes on. Look prints the active roots, the texts,
 * the saved counters and the chase state.
 */
using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Starts the game (or, with the argument "editor", the level editor scene) and runs one frame per
/// input line read from standard input. End of input ends the program.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// The game's files (save.txt, file.txt, PlayerPrefs) are beside the program.
		System.IO.Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		bool editor = args.Length > 0 && args[0] == "editor";
		Scenes.Load(editor ? 1 : 0);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#"))
				continue;
			try
			{
				Run(line);
			}
			catch (Exception e)
			{
				// The whole exception, stack included, goes to Host.Out, so a bad name or number
				// ends only that command, not the session.
				Host.Out.WriteLine("error: " + e);
			}
		}
	}

	/// <summary>
	/// One input command; each ends with at least one frame.
	/// </summary>
	public static void Run(string line)
	{
		// Splits into at most two parts: "drag Sound 30" gives "drag" and "Sound 30".
		string[] words = line.Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		switch (words[0])
		{
		case "click":
			GameObject clicked = Find(arg);
			// Down and up are both given before the one frame runs.
			Host.MouseDown(clicked);
			Host.MouseUp(clicked);
			Scenes.Frame();
			break;
		case "drag":
			// Expects "name count". With no count, parts[1] throws and Main prints the error.
			// "drag headStart 10" holds for 10 frames, then runs one more frame after the release.
			string[] parts = arg.Split(' ');
			GameObject dragged = Find(parts[0]);
			Host.MouseDown(dragged);
			Scenes.Frames(int.Parse(parts[1]));
			Host.MouseUp(dragged);
			Scenes.Frame();
			break;
		case "tap":
			Vector3 point = Host.ScreenPoint(Find(arg));
			// The touch begins for one frame and ends on the next. The list is then emptied so
			// later frames see no touch.
			Host.SetTouches(new Touch { position = new Vector2(point.x, point.y), phase = TouchPhase.Began });
			Scenes.Frame();
			Host.SetTouches(new Touch { position = new Vector2(point.x, point.y), phase = TouchPhase.Ended });
			Scenes.Frame();
			Host.SetTouches();
			break;
		case "key":
			Host.PressKey(Key(arg));
			Scenes.Frame();
			break;
		case "hold":
			Host.HoldKey(Key(arg));
			Scenes.Frame();
			break;
		case "release":
			Host.ReleaseKey(Key(arg));
			Scenes.Frame();
			break;
		case "tilt":
			string[] xy = arg.Split(' ');
			// Invariant culture, so "0.5" parses the same in every locale. z stays 0.
			Host.Acceleration = new Vector3(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture), 0);
			Scenes.Frame();
			break;
		case "type":
			Host.Type(arg);
			Scenes.Frame();
			break;
		case "wait":
			// With 0 no frame runs, unlike every other command.
			Scenes.Frames(int.Parse(arg));
			break;
		case "look":
			Look();
			Scenes.Frame();
			break;
		default:
			Host.Out.WriteLine("unknown command: " + line);
			break;
		}
	}

	static GameObject Find(string name)
	{
		// GameObject.Find sees only active objects. Throwing here turns a missing name into an
		// error line instead of a null passed to Host.
		GameObject found = GameObject.Find(name);
		if (found == null)
			throw new ArgumentException("no active object named " + name);
		return found;
	}

	static KeyCode Key(string name)
	{
		switch (name)
		{
		case "space": return KeyCode.Space;
		case "escape": return KeyCode.Escape;
		case "return": return KeyCode.Return;
		case "right": return KeyCode.RightArrow;
		case "left": return KeyCode.LeftArrow;
		case "up": return KeyCode.UpArrow;
		case "down": return KeyCode.DownArrow;
		// Any other name is parsed case-insensitively as a KeyCode member, so "a" gives KeyCode.A
		// and an unknown name throws.
		default: return (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}
	}

	/// <summary>
	/// Prints the active top-level objects and every text shown.
	/// </summary>
	static void Look()
	{
		Host.Out.WriteLine("-- objects:");
		foreach (GameObject root in Host.Roots)
		{
			// Builds ": x, y" from the active direct children, so a root with active children x
			// and y prints "   Bar: x, y"; a root with none prints its name alone.
			string shown = "";
			foreach (Transform child in root.transform)
				if (child.gameObject.activeSelf)
					shown += (shown == "" ? ": " : ", ") + child.name;
			Host.Out.WriteLine("   " + root.name + shown);
		}
		Host.Out.WriteLine("-- texts:");
		foreach (GUIText text in Host.Texts)
			Host.Out.WriteLine("   [" + text.gameObject.name + "] " + text.text + "   (at " + text.transform.position.x.ToString("0.##", CultureInfo.InvariantCulture)
				+ ", " + text.transform.position.y.ToString("0.##", CultureInfo.InvariantCulture) + ")");
		Host.Out.WriteLine("-- keys " + PlayerPrefs.GetInt("totalNumberOfKook") + ", coins " + PlayerPrefs.GetInt("NumberOfNormals")
			+ ", freezes " + PlayerPrefs.GetInt("NumberOfFreeze") + ", head starts " + PlayerPrefs.GetInt("totalNumberOfheadStart")
			+ ", runner y " + Runner().ToString("0.00", CultureInfo.InvariantCulture)
			+ ", Grim's gap " + RandomizedLoadSector.deadline.ToString("0.0", CultureInfo.InvariantCulture) + (Grim.Freeze ? " (frozen)" : "")
			+ ", bar " + Bar.Collectiblecount + "/3, sound " + (AudioListener.volume > 0 ? "on" : "off"));
	}

	static float Runner()
	{
		GameObject lady = GameObject.Find("Lady Runner");
		// Gives 0 when no active "Lady Runner" exists, for example in the editor scene.
		return lady == null ? 0 : lady.transform.position.y;
	}
}
