using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace simian.Tests
{
	// Runs the built program as its users do, in a folder of files that a test writes.
	public sealed class Simian : IDisposable
	{
		/// <summary>
		/// Each instance gets a new temporary folder, so tests never share files.
		/// </summary>
		public string Folder { get; } = Directory.CreateTempSubdirectory("simian-test-").FullName;

		public string Write(string name, string text)
		{
			string path = Path.Combine(Folder, name);
			// A name may include subfolders; their parents are created first.
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		public (int Exit, string Output) Run(params string[] args)
		{
			return Dotnet(new[] { Path.Combine(AppContext.BaseDirectory, "simian.dll") }.Concat(args));
		}

		// Runs dotnet with the given arguments in the folder.
		public (int Exit, string Output) Dotnet(IEnumerable<string> args)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet", args) { WorkingDirectory = Folder, RedirectStandardOutput = true, RedirectStandardError = true };
			using Process process = Process.Start(start);
			// Output is all of stdout then all of stderr, not interleaved as printed.
			string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
			process.WaitForExit();
			return (process.ExitCode, output);
		}

		public void Dispose()
		{
			// Recursive, so everything the test wrote goes too.
			Directory.Delete(Folder, true);
		}
	}
}
