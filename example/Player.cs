// The example player: it does the Unity engine's part for Horror Tower. It registers the scenes and
// prefabs (Scenes.cs), loads the Title scene, then reads one command a line from standard input, runs
// the frames that the command takes and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Player
{
	const int FramesPerCommand = 15;	// half a second at 30 frames a second

	public static void Main(string[] args)
	{
		Console.OutputEncoding = Encoding.UTF8;
		Boot(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "assets"));
		Console.Write(Do("show"));
		string line;
		while (!Engine.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
			Console.Write(Do(line));
	}

	/// <summary>Points ServerManager at the asset folder on this machine, registers the scenes, loads Title.</summary>
	public static void Boot(string assetFolder)
	{
		Scenes.Register(new Uri(Path.GetFullPath(assetFolder) + "/").AbsoluteUri);
		Engine.LoadScene("Title");
	}

	/// <summary>Runs one command, lets half a second pass, and gives the screen.</summary>
	public static string Do(string command)
	{
		string[] w = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string error = null;
		Vector2? at;
		try
		{
			switch (w.Length > 0 ? w[0] : "show")
			{
				case "tap":
					at = w.Length == 3 ? new Vector2(Number(w[1]), Number(w[2])) : Centre(w[1]);
					if (at.HasValue) Slide(at.Value, 0, 0);
					else error = "nothing to tap: " + command;
					break;
				case "slide":
					at = Centre(w[1]);
					if (at.HasValue && w.Length == 4) Slide(at.Value, Number(w[2]), Number(w[3]));
					else error = "nothing to slide: " + command;
					break;
				case "tilt":
					Input.acceleration = new Vector3(Number(w[1]), Number(w[2]), Number(w[3]));
					break;
				case "back":
					Input.keys.Add(KeyCode.Escape);
					Frames(1);
					Input.keys.Remove(KeyCode.Escape);
					break;
				case "wait":
					Frames((int)(Number(w[1]) * Application.targetFrameRate));
					break;
				case "yes":
				case "no":
				case "ok":
					DialogManager.Dialog dialog = DialogManager.Instance.Current;
					if (dialog == null || dialog.isSelect == (w[0] == "ok")) error = "no such dialog button: " + w[0];
					else DialogManager.Instance.Press(w[0] != "no");
					break;
				case "show":
					break;
				default:
					error = "unknown command: " + command;
					break;
			}
		}
		catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
		{
			error = "a number is wrong or missing: " + command;
		}
		if (error == null) Frames(FramesPerCommand);
		return Screen(error);
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.Quit; i++) Engine.Step();
	}

	/// <summary>Touches a design-space point, moves the touch by dx, dy over ten frames when they are not 0, and lets go.</summary>
	static void Slide(Vector2 from, float dx, float dy)
	{
		Input.touching = true;
		int steps = dx == 0 && dy == 0 ? 0 : 10;
		for (int i = 0; i <= steps; i++)
		{
			Input.mousePosition = ToScreen(new Vector2(from.x + dx * i / Math.Max(steps, 1), from.y + dy * i / Math.Max(steps, 1)));
			Frames(1);
		}
		Input.touching = false;
		Frames(1);
	}

	static Vector3 ToScreen(Vector2 design)
	{
		return UnityEngine.Camera.main.WorldToScreenPoint(new Vector3(design.x, -design.y, 0f));
	}

	/// <summary>The design-space centre of the frontmost active object of that name: of its collider, else its position.</summary>
	static Vector2? Centre(string name)
	{
		GameObject go = Front(Engine.Objects.Where(o => o.name == name)).FirstOrDefault();
		if (go == null) return null;
		Vector3 p = go.transform.position, s = go.transform.localScale;
		Collider2D col = go.GetComponent<Collider2D>();
		Vector2 offset = col != null ? col.offset : new Vector2(0f, 0f);
		return new Vector2(p.x + offset.x * s.x, -(p.y + offset.y * s.y));
	}

	/// <summary>Front to back: nearest the camera first, the newest first on a tie.</summary>
	static IEnumerable<GameObject> Front(IEnumerable<GameObject> objects)
	{
		return objects.Reverse().OrderBy(o => o.transform.position.z);
	}

	/// <summary>The screen: the scene, each visible object front to back, texts, labels, the dialog, and what happened.</summary>
	static string Screen(string error)
	{
		StringBuilder s = new StringBuilder();
		if (error != null) s.AppendLine("? " + error);
		s.AppendLine("== " + Engine.Level + " == " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s");
		foreach (GameObject go in Front(Engine.Objects))
		{
			SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
			Collider2D col = go.GetComponent<Collider2D>();
			TextMesh text = go.GetComponent<TextMesh>();
			Vector3 p = go.transform.position;
			if (sr != null && sr.enabled && sr.sprite != null)
				s.AppendLine(string.Format(CultureInfo.InvariantCulture, "  {0,-14} {1,-18} at {2:0.#},{3:0.#} z {4:0.##}{5}{6}", go.name, sr.sprite.name, p.x, 0f - p.y, p.z,
					sr.color.a < 1f || sr.color.r < 1f ? " dimmed" : string.Empty, col != null && col.enabled ? "  [tap]" : string.Empty));
			if (text != null && text.text != string.Empty)
				s.AppendLine("  " + go.name + ": \"" + text.text.Replace("\n", "\n    ") + "\"");
		}
		foreach (KeyValuePair<Rect, string> label in Engine.Labels)
			s.AppendLine("  label: \"" + label.Value.Replace("\n", "\n    ") + "\"");
		DialogManager.Dialog dialog = DialogManager.Instance.Current;
		if (dialog != null)
			s.AppendLine("  dialog: \"" + dialog.message.Replace("\n", " / ") + "\"" + (dialog.isSelect ? "  [yes: " + dialog.decide + "]  [no: " + dialog.cancel + "]" : "  [ok: " + dialog.close + "]"));
		foreach (string e in Engine.Events) s.AppendLine("  > " + e);
		Engine.Events.Clear();
		return s.ToString();
	}
}
