// Stand-in for UnityEngine.Debug (Unity engine): the log, written to standard error.
using System;

namespace UnityEngine
{
	public class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}
}
