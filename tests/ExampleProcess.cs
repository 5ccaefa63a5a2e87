// Runs the example (Example.dll, copied next to the tests) as a second process on a fresh data folder:
// environment adds variables (e.g. http_proxy; the locale is C.UTF-8 unless it sets LC_ALL); writes typed commands to it and reads back each answer (the lines up to an empty line).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;

public sealed class ExampleProcess : IDisposable
{
	readonly Process p;
	readonly StringBuilder log = new StringBuilder();
	public string DataDir { get; }
	public string Screen { get; private set; }

	public ExampleProcess(string dataDir = null, IDictionary<string, string> environment = null)
	{
		DataDir = dataDir ?? Directory.CreateTempSubdirectory("game").FullName;
		ProcessStartInfo si = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = DataDir };
		si.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		si.Environment["GAME_DATA_DIR"] = DataDir;
		si.Environment["LC_ALL"] = "C.UTF-8";
		si.Environment.Remove("http_proxy");
		si.Environment.Remove("HTTP_PROXY");
		foreach (KeyValuePair<string, string> kv in environment ?? new Dictionary<string, string>())
			si.Environment[kv.Key] = kv.Value;
		p = Process.Start(si);
		p.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
		p.BeginErrorReadLine();
		Screen = Read();
	}

	// Standard error of the program so far (Debug.Log, exceptions).
	public string Log { get { lock (log) return log.ToString(); } }

	public string Send(string command)
	{
		p.StandardInput.WriteLine(command);
		return Screen = Read();
	}

	string Read()
	{
		StringBuilder sb = new StringBuilder();
		while (true)
		{
			Task<string> t = p.StandardOutput.ReadLineAsync();
			if (!t.Wait(TimeSpan.FromSeconds(60)))
				throw new TimeoutException("no answer; output so far:\n" + sb + "\nlog:\n" + Log);
			if (t.Result == null && sb.Length == 0)
				throw new InvalidOperationException("the program ended; log:\n" + Log);
			if (string.IsNullOrEmpty(t.Result))
				return sb.ToString();
			sb.AppendLine(t.Result);
		}
	}

	public void Dispose()
	{
		try { p.StandardInput.WriteLine("quit"); } catch (IOException) { }
		if (!p.WaitForExit(10000))
			p.Kill(true);
		p.Dispose();
		try { Directory.Delete(DataDir, true); } catch (IOException) { }
	}
}
