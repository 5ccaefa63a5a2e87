// Helpers of more than one test class: the screen's lines, running players until a condition holds, the saved progress
// and changes to it, and the stand-in server (Server.dll, copied next to the tests) as a process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Shared
{
	// The lines of one container on the screen (trimmed): its own line and the indented ones under it.
	public static string[] Block(string screen, string container)
	{
		string[] lines = screen.Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
		return lines.SkipWhile(l => l.Trim() != container).TakeWhile((l, i) => i == 0 || l.StartsWith(" ")).Select(l => l.Trim()).ToArray();
	}

	// The line of a widget (trimmed), on the screen or in one container, or null when it is not shown.
	public static string Line(string screen, string widget, string container = null)
	{
		return (container == null ? screen.Split('\n') : Block(screen, container)).Select(l => l.Trim()).FirstOrDefault(l => l == widget || l.StartsWith(widget + " "));
	}

	// Runs the players' loops in turn until cond holds.
	public static void Until(Func<bool> cond, params ExampleProcess[] games)
	{
		for (Stopwatch sw = Stopwatch.StartNew(); sw.Elapsed.TotalSeconds < 40 && !cond();)
		{
			foreach (ExampleProcess g in games)
				g.Send("frames 5");
			Thread.Sleep(20);
		}
		Assert.True(cond(), string.Join("\n----\n", games.Select(g => g.Screen)));
	}

	public static readonly string[] CarFields = Fields(typeof(XML_DB.clsCarData)), TrackFields = Fields(typeof(XML_DB.clsSceneData));

	static string[] Fields(Type t)
	{
		return t.GetFields().Select(f => f.Name).OrderBy(n => n, StringComparer.Ordinal).ToArray();
	}

	// Changes the save in dir as the game writes it: "12=1" sets GV_I[12], "lg1=5" GV_LG[1], "car1.nLock=0" and
	// "track1.nLock=0" a field of a row (rows that the save lacks are added as a new game has them).
	public static void Edit(string dir, string progress)
	{
		XDocument doc = XDocument.Load(Path.Combine(dir, "XML_DB.xml"));
		string[] parts = ((string)doc.Root.Attribute("Data")).Split('@');
		string[] gv = parts[0].Split(','), lg = parts[1].Split(',');
		List<string[]> cars = Rows(parts[2]), tracks = Rows(parts[3]);
		foreach (string kv in progress.Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] a = kv.Split('=');
			Match m = Regex.Match(a[0], @"^(car|track)(\d+)\.(\w+)$");
			if (a[0].StartsWith("lg"))
				lg[int.Parse(a[0].Substring(2))] = a[1];
			else if (m.Success)
			{
				bool car = m.Groups[1].Value == "car";
				List<string[]> rows = car ? cars : tracks;
				string[] fields = car ? CarFields : TrackFields;
				while (rows.Count <= int.Parse(m.Groups[2].Value))
				{
					string[] row = Enumerable.Repeat("0", fields.Length).ToArray();
					int i = rows.Count;
					row[Array.IndexOf(fields, "nID")] = i.ToString();
					row[Array.IndexOf(fields, "nLock")] = i == 0 ? "0" : "1";
					row[Array.IndexOf(fields, "nTrial")] = "1";
					row[Array.IndexOf(fields, car ? "nColor" : "nRank")] = car ? "-1" : "4";
					rows.Add(row);
				}
				rows[int.Parse(m.Groups[2].Value)][Array.IndexOf(fields, m.Groups[3].Value)] = a[1];
			}
			else
				gv[int.Parse(a[0])] = a[1];
		}
		Func<List<string[]>, string> rowsText = rows => rows.Count == 0 ? "0" : string.Join("/", rows.Select(r => string.Join(",", r)));
		parts[0] = string.Join(",", gv);
		parts[1] = string.Join(",", lg);
		parts[2] = rowsText(cars);
		parts[3] = rowsText(tracks);
		doc.Root.SetAttributeValue("Data", string.Join("@", parts));
		doc.Save(Path.Combine(dir, "XML_DB.xml"));
	}

	static List<string[]> Rows(string text)
	{
		return text == "0" ? new List<string[]>() : text.Split('/').Select(r => r.Split(',')).ToList();
	}
}

// The saved progress: GV_I, GV_LG, car rows, track rows, weapons bought; and the language.
public sealed class Saved
{
	readonly string[] m_parts;
	public readonly string Lang;

	public Saved(ExampleProcess game)
	{
		XElement e = XDocument.Load(Path.Combine(game.DataDir, "XML_DB.xml")).Root;
		m_parts = ((string)e.Attribute("Data")).Split('@');
		Lang = (string)e.Attribute("Lang");
	}

	public int GV(int i) { return int.Parse(m_parts[0].Split(',')[i]); }
	public long LG(int i) { return long.Parse(m_parts[1].Split(',')[i]); }
	public int Car(int i, string f) { return int.Parse(m_parts[2].Split('/')[i].Split(',')[Array.IndexOf(Shared.CarFields, f)]); }
	public int Track(int i, string f) { return int.Parse(m_parts[3].Split('/')[i].Split(',')[Array.IndexOf(Shared.TrackFields, f)]); }
	public string[] Weapons { get { return m_parts[4].Split('/', StringSplitOptions.RemoveEmptyEntries); } }
}

public sealed class GameServer : IDisposable
{
	readonly Process p;
	public string DataDir { get; } = Directory.CreateTempSubdirectory("server").FullName;
	public int Port { get; }
	// the Photon relay's port, from the server's second line
	public int Photon => m_Photon ??= int.Parse(p.StandardOutput.ReadLine().Split(':')[^1]);
	int? m_Photon;

	// state: the server's state.json written before the start (seeded data), args: --version / --xml
	public GameServer(string state = null, params string[] args)
	{
		if (state != null)
			File.WriteAllText(Path.Combine(DataDir, "state.json"), state);
		ProcessStartInfo si = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
		foreach (string a in new[] { Path.Combine(AppContext.BaseDirectory, "Server.dll"), "--port", "0", "--data", DataDir, "--xml", Path.Combine(AppContext.BaseDirectory, "Resources/xml") }.Concat(args))
			si.ArgumentList.Add(a);
		p = Process.Start(si);
		p.BeginErrorReadLine();
		string line = p.StandardOutput.ReadLine();
		Port = int.Parse(line.Substring(line.LastIndexOf(':') + 1));
	}

	public string State => File.ReadAllText(Path.Combine(DataDir, "state.json"));

	// a test that stops the server early disposes it twice
	public void Dispose()
	{
		if (!p.HasExited)
		{
			p.Kill(true);
			p.WaitForExit();
		}
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
