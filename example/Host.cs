// The host: does Unity's part for the game's scripts. It loads scenes through the scene table
// (Scenes.cs), runs the frames on the engine stand-in, passes on mouse and keys, and prints what
// the last frame drew.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;

public static class Host
{
	public static TextWriter Out = TextWriter.Null;
	static Vector3 s_mouse;

	/// <summary>True once the game has quit.</summary>
	public static bool Ended { get { return Application.QuitRequested; } }

	/// <summary>Starts the game: PlayerPrefs in prefsPath (null: PlayerPrefs.txt), key=value arguments stored, then the main menu.</summary>
	public static void Start(string prefsPath, int seed, IEnumerable<string> settings)
	{
		Engine.Reset(prefsPath, seed);
		s_mouse = Vector3.zero;
		Scenes.RegisterAssets();
		Engine.SceneBuilder = name =>
		{
			Out.WriteLine("scene " + name);
			Scenes.Build(name);
		};
		foreach (string arg in settings)
		{
			int i = arg.IndexOf('=');
			if (i > 0) PlayerPrefs.SetString(arg.Substring(0, i), arg.Substring(i + 1));
		}
		Engine.LoadScene("Mainmenu");
		Frame(1);
	}

	public static void Frame(int count)
	{
		for (int i = 0; i < count && !Ended; i++)
		{
			Input.mousePosition = s_mouse;
			Engine.Frame();
		}
	}

	public static void Wait(float seconds) { Frame(Math.Max(1, (int)Math.Ceiling(seconds / Engine.FrameStep))); }

	/// <summary>Moves the mouse to (x, y) in GUI coordinates: top-left origin.</summary>
	static void MoveTo(float x, float y) { s_mouse = new Vector3(x, Screen.height - y, 0f); }

	public static void Click(float x, float y)
	{
		MoveTo(x, y);
		Input.SetMouseButton(true);
		Frame(1);
		Input.SetMouseButton(false);
		Frame(2);
	}

	public static void Drag(float x1, float y1, float x2, float y2)
	{
		const int steps = 10;
		MoveTo(x1, y1);
		Input.SetMouseButton(true);
		Frame(1);
		for (int i = 1; i <= steps; i++)
		{
			MoveTo(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
			Frame(1);
		}
		Input.SetMouseButton(false);
		Frame(2);
	}

	public static void Key(string key)
	{
		Input.PressKey(key);
		Frame(2);
	}

	public static void Type(string text)
	{
		GUI.Type(text);
		Frame(1);
	}

	/// <summary>The scene's name, what the last frame drew, each TextMesh's text and each textured object's picture at its screen position.</summary>
	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene " + Application.loadedLevelName);
		foreach (GUI.Drawn d in Engine.Drawn)
			sb.AppendLine(d.ToString());
		Camera cam = Camera.main;
		if (cam != null)
			foreach (GameObject go in Engine.Objects)
			{
				TextMesh tm = go.GetComponent<TextMesh>();
				if (tm == null || !go.active) continue;
				Vector3 p = cam.WorldToScreenPoint(go.transform.position);
				sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "Text ({0:F0},{1:F0}) {2}", p.x, Screen.height - p.y, tm.text));
			}
		// Each active object drawn with a picture (the map, the bases by nation and kind, the units) at its screen position.
		if (cam != null)
			foreach (GameObject go in Engine.Objects)
			{
				Texture tex = go.active && go.GetComponent<TextMesh>() == null ? go.renderer.material.GetTexture("_MainTex") : null;
				if (tex == null) continue;
				Vector3 p = cam.WorldToScreenPoint(go.transform.position);
				sb.AppendLine(string.Format(CultureInfo.InvariantCulture, "Sprite ({0:F0},{1:F0}) {2}", p.x, Screen.height - p.y, tex.name));
			}
		return sb.ToString();
	}

	/// <summary>Runs one command line: show, click X Y, drag X1 Y1 X2 Y2, key escape, type TEXT, wait SECONDS, quit.</summary>
	public static void Command(string line)
	{
		string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		Func<int, float> f = i => float.Parse(w[i], CultureInfo.InvariantCulture);
		try
		{
			switch (w[0])
			{
				case "show": Out.Write(Show()); break;
				case "click": Click(f(1), f(2)); break;
				case "drag": Drag(f(1), f(2), f(3), f(4)); break;
				case "key": Key(w[1]); break;
				case "type": Type(line.Trim().Substring(5)); break;
				case "wait": Wait(f(1)); break;
				case "quit": Application.Quit(); break;
				default: Out.WriteLine("unknown command: " + w[0]); break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			Out.WriteLine("bad command: " + line);
		}
		Out.Flush();
	}
}
