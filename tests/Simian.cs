using System;
using System.Diagnostics;
using System.IO;

namespace simian.Tests
{
	// Runs the built program as its users do, in a folder of files that a test writes.
	public sealed class Simian : IDisposable
	{
		public string Folder { get; } = Directory.CreateTempSubdirectory("simian-test-").FullName;

		public string Write(string name, string text)
		{
			string path = Path.Combine(Folder, name);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			File.WriteAllText(path, text);
			return path;
		}

		public (int Exit, string Output) Run(params string[] args)
		{
			ProcessStartInfo start = new ProcessStartInfo("dotnet") { WorkingDirectory = Folder, RedirectStandardOutput = true, RedirectStandardError = true };
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "simian.dll"));
			foreach (string arg in args)
			{
				start.ArgumentList.Add(arg);
			}
			using Process process = Process.Start(start);
			string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
			process.WaitForExit();
			return (process.ExitCode, output);
		}

		public void Dispose()
		{
			Directory.Delete(Folder, true);
		}
	}
}
