/*
 * Runs the built Example host as a separate dotnet process for one scripted session. The
 * constructor fills a fresh temporary data folder with any saved prefs, server settings and server
 * store it is given. Play sends the commands on standard input and keeps everything printed;
 * Screen, Prefs and Store then read back the results, so they need Play to have run first.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

/// <summary>One run of the built example host: a fresh data folder, a command script, what it printed.</summary>
public class GameRun
{
	public readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
	public string Output;

	public GameRun(string prefs = null, string serverSettings = null, string serverStore = null)
	{
		Directory.CreateDirectory(DataDir);
		if (prefs != null) File.WriteAllText(Path.Combine(DataDir, "PlayerPrefs.json"), prefs);
		if (serverSettings != null) File.WriteAllText(Path.Combine(DataDir, "server.json"), serverSettings);
		if (serverStore != null) File.WriteAllText(Path.Combine(DataDir, "server-store.json"), serverStore);
	}

	public GameRun Play(string commands, string serverUrl = null)
	{
		ProcessStartInfo info = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false };
		info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		info.ArgumentList.Add(DataDir);
		info.Environment.Remove("GAME_SERVER_URL");
		if (serverUrl != null) info.Environment["GAME_SERVER_URL"] = serverUrl;
		using (Process process = Process.Start(info))
		{
			// Each "; " becomes a line break, so "wait 2; screen" is sent as two command lines.
			process.StandardInput.Write(commands.Replace("; ", "\n") + "\n");
			process.StandardInput.Close();
			Output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
		}
		return this;
	}

	/// <summary>What the n-th `screen` command printed (negative: counted from the last).</summary>
	public string Screen(int n = -1)
	{
		// Skip(1) drops the output before the first screen command, and cutting at the next "\n> "
		// prompt keeps only that screen's lines; with three screens, n = -1 picks index 2.
		string[] screens = Output.Split("> screen\n").Skip(1).Select(s => s.Split("\n> ")[0]).ToArray();
		return screens[n < 0 ? screens.Length + n : n];
	}

	public string Prefs { get { return File.ReadAllText(Path.Combine(DataDir, "PlayerPrefs.json")); } }
	public string Store { get { return File.ReadAllText(Path.Combine(DataDir, "server-store.json")); } }
}
