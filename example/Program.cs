/*
 * The example host: does the engine's part for the game's scripts. It starts the game's server
 * stand-in (unless GAME_SERVER_URL names one), registers the scenes, loads Loading, then runs the
 * commands read from standard input, one a line, and prints what a screen would show.
 * Usage: dotnet run --project example -- [DATA_DIR]
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main(string[] args)
	{
		// With no argument the data directory is "data", resolved against the current working
		// directory.
		Run(args.Length > 0 ? args[0] : "data", Console.In);
	}

	public static void Run(string dataDir, TextReader input)
	{
		Directory.CreateDirectory(dataDir);
		// The directory is created first, and persistentDataPath gets its absolute path, so a
		// later change of working directory does not move where the scripts' files go.
		Application.persistentDataPath = Path.GetFullPath(dataDir);
		GameServer server = null;
		string url = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		// An unset or empty GAME_SERVER_URL starts a local server, which is kept in server so it
		// can be stopped at the end. A server named by the variable is never started or stopped
		// here.
		if (string.IsNullOrEmpty(url))
		{
			server = GameServer.Start(dataDir);
			url = server.Url;
		}
		APIConsts.SERVER_URL = url.EndsWith("/") ? url : url + "/";
		// Scenes must be registered before the first load, because loading looks a scene up by the
		// name it was registered under.
		Scenes.Register();
		EngineHost.LoadFirstScene("Loading");
		string line;
		// The loop stops at the end of input or as soon as the engine has quit, whether from a
		// "quit" command or from a script.
		while (!EngineHost.HasQuit && (line = input.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			// Words are split on single spaces, so doubled spaces give empty words. A blank line
			// gives "unknown command: ". An exception from a command is printed, and the next line
			// is still read.
			try { Command(line.Trim().Split(' ')); }
			catch (Exception e) { Console.WriteLine("command failed: " + e.Message); }
		}
		// Quits the engine only when input ran out first, so Quit is not called twice after a
		// "quit" command.
		if (!EngineHost.HasQuit) EngineHost.Quit();
		if (server != null) server.Stop();
	}

	/// <summary>
	/// Uses the invariant culture, so "0.5" parses the same in every locale.
	/// </summary>
	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static MonoBehaviour Find(string type)
	{
		// Looks at every MonoBehaviour on every live object and takes the first whose type's
		// simple name matches, without namespace. When two live components share a type, the one
		// met first is used.
		MonoBehaviour found = EngineHost.Objects.SelectMany(go => go.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == type);
		if (found == null) throw new ArgumentException("no live " + type);
		return found;
	}

	static void Command(string[] words)
	{
		switch (words[0])
		{
			case "wait":
				EngineHost.Run(F(words[1]));
				break;
			case "click":
				// Usage is "click Type.Method [arg]". One frame runs after the call, so its
				// effects show before the next command.
				Click(words[1], words.Length > 2 ? words[2] : null);
				EngineHost.Frame();
				break;
			case "type":
				// Usage is "type Owner.field words...". The field must be a public instance
				// InputField field. The remaining words are joined with single spaces, and no
				// frame is run.
				string[] target = words[1].Split('.');
				MonoBehaviour owner = Find(target[0]);
				((InputField)owner.GetType().GetField(target[1]).GetValue(owner)).text = string.Join(" ", words.Skip(2));
				break;
			case "drag":
			case "touch":
				// Usage is "drag x1 y1 x2 y2" or "touch x1 y1 x2 y2". Input is set at the first
				// point and a frame runs, then it is set at the second point and another frame
				// runs. A touch goes from Began to Ended.
				Vector2 from = new Vector2(F(words[1]), F(words[2])), to = new Vector2(F(words[3]), F(words[4]));
				if (words[0] == "drag") EngineHost.SetMouse(from, true, false);
				else EngineHost.SetTouch(from, TouchPhase.Began);
				EngineHost.Frame();
				if (words[0] == "drag") EngineHost.SetMouse(to, false, true);
				else EngineHost.SetTouch(to, TouchPhase.Ended);
				EngineHost.Frame();
				break;
			case "key":
				// The key is named as a KeyCode member, and Enum.Parse matches the case exactly.
				// It is given as a key release.
				EngineHost.SetKeyUp((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				EngineHost.Frame();
				break;
			case "screen":
				Screen();
				break;
			case "quit":
				EngineHost.Quit();
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
		}
	}

	static void Click(string what, string arg)
	{
		string[] parts = what.Split('.');
		MonoBehaviour target = Find(parts[0]);
		// The method takes either no argument or one. A second word after the target becomes the
		// argument.
		int count = arg == null ? 0 : 1;
		// Takes the first public instance method with that name that can be called with count
		// arguments. For example, with one argument, M(int a, bool b = false) matches because it
		// has one required parameter and two in all. If no method matches, First throws and the
		// command fails.
		MethodInfo method = target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.First(m => m.Name == parts[1] && m.GetParameters().Count(p => !p.IsOptional) <= count && m.GetParameters().Length >= count);
		// The first parameter gets the argument, parsed by member name for an enum or converted
		// with the invariant culture otherwise, so "3" becomes 3 for an int parameter. Optional
		// parameters get their defaults.
		object[] values = method.GetParameters().Select((p, i) => i < count
			? (p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, arg) : Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture))
			: p.DefaultValue).ToArray();
		// An exception thrown inside the clicked method is logged as an engine error rather than
		// printed as "command failed".
		try { method.Invoke(target, values); }
		catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
	}

	static void Screen()
	{
		Console.WriteLine("scene: " + EngineHost.Scene);
		// Only menus whose state is DoFadeIn are printed.
		foreach (BaseMenuController menu in EngineHost.Objects.SelectMany(go => go.GetComponents<BaseMenuController>()).Where(m => m.currentState == MenuState.DoFadeIn))
		{
			Console.WriteLine("menu: " + menu.GetType().Name);
			foreach (FieldInfo f in menu.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				object value = f.GetValue(menu);
				// The Button checks are ordered, so a button that is both inactive and not
				// interactable shows as "hidden". Buttons that are active and interactable are not
				// printed.
				if (value is Text text) Console.WriteLine("  " + f.Name + ": " + text.text);
				else if (value is InputField input) Console.WriteLine("  " + f.Name + ": " + input.text);
				else if (value is Button button && !button.gameObject.activeSelf) Console.WriteLine("  " + f.Name + ": hidden");
				else if (value is Button disabled && !disabled.interactable) Console.WriteLine("  " + f.Name + ": disabled");
			}
			foreach (HighScoreUserController row in menu.GetComponentsInChildren<HighScoreUserController>())
				Console.WriteLine("  row: " + row.Name.text + " " + row.score.text);
		}
		if (EngineHost.Scene == GameConst.SCENE.ActionPhase.ToString() && global::Main.Instance != null)
			Console.WriteLine("bottles: " + string.Concat(global::Main.Instance.BootleHits.Select(hit => hit ? "1" : "0")));
		// Lists the clips playing at the moment of the command, with muted sources marked.
		foreach (AudioSource source in EngineHost.Objects.SelectMany(go => go.GetComponents<AudioSource>()).Where(a => a.isPlaying))
			Console.WriteLine("audio: " + source.clip.name + (source.mute ? " (muted)" : ""));
	}
}
