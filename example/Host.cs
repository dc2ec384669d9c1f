// The start: the host's part that Unity plays for these scripts. It builds the scenes in code (Scenes.cs),
// runs the frames, and reads commands from standard input, one a line:
//   click NAME [OBJECT]   clicks the control held in field NAME (a Rect or a GUITexture), then runs a frame
//   key Escape            the Android back key for one frame
//   wait SECONDS          runs the game that long
//   send OBJECT METHOD [VALUE]   GameObject.Find(OBJECT).SendMessage(METHOD, VALUE)
//   play MISSION LEVEL    what the mission selection scene does: stores both and loads "Loading"
//   load SCENE            Application.LoadLevel(SCENE)
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	static bool started;

	public static void Main()
	{
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	// Once a run: the scenes, the objects that live across loads, and the main menu, open.
	public static void Start()
	{
		if (started)
			return;
		started = true;
		Scenes.Register();
		Do("load Mainmenu");
		Engine.Frame();
	}

	// Runs the commands and returns what they printed.
	public static string Run(params string[] commands)
	{
		var saved = Engine.Out;
		var text = new StringWriter();
		Engine.Out = text;
		try
		{
			foreach (var command in commands)
				Do(command);
		}
		finally
		{
			Engine.Out = saved;
		}
		return text.ToString();
	}

	public static void Do(string line)
	{
		var w = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		switch (w[0])
		{
			case "click":
				Click(w[1], w.Length > 2 ? w[2] : null);
				break;
			case "key":
				Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
				break;
			case "wait":
				for (float t = float.Parse(w[1], CultureInfo.InvariantCulture); t > 0; t -= Engine.FrameTime)
					Engine.Frame();
				return;
			case "send":
				var target = GameObject.Find(w[1]);
				if (target == null)
					Engine.Report("No object " + w[1]);
				else
					target.SendMessage(w[2], w.Length > 3 ? Value(w[3]) : null);
				break;
			case "play":
				int mission = int.Parse(w[1]), level = int.Parse(w[2]);
				SettingsGame.SetGameMission(mission);
				if (mission == 1)
					SettingsGame.SetGameLevelM1(level);
				else if (mission == 2)
					SettingsGame.SetGameLevelM2(level);
				else
					SettingsGame.SetGameLevelM3(level);
				Application.LoadLevel("Loading");
				break;
			case "load":
				Application.LoadLevel(line.Trim().Substring(5));
				break;
			default:
				Engine.Report("Unknown command: " + line);
				return;
		}
		Engine.Frame();
	}

	static object Value(string text)
	{
		int number;
		bool flag;
		if (int.TryParse(text, out number))
			return number;
		if (bool.TryParse(text, out flag))
			return flag;
		return text;
	}

	// The centre of the control in field NAME of a component in play (of OBJECT, when given).
	static void Click(string field, string objectName)
	{
		foreach (var c in Engine.All<Component>())
		{
			var f = c.GetType().GetField(field);
			if (f == null || (objectName != null && c.gameObject.name != objectName))
				continue;
			var control = f.GetValue(c) as GUITexture;
			var r = control == null ? (Rect)f.GetValue(c) : control.pixelInset;
			float y = r.y + r.height / 2;
			Engine.Mouse(r.x + r.width / 2, control == null ? y : Screen.height - y, true, true);
			return;
		}
		Engine.Report("No control " + field);
	}
}
