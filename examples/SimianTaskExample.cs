// Does Apache Ant's part for SimianTask, and no more: sets the report type and the file, asks
// the task for its listener, and checks the files named on the command line with it, so that
// the report lands in the file. A report file of "-" is left unset, as in a build file that
// names none, and the report goes to the console.
// Run: dotnet run --project examples -- TYPE REPORT_FILE|- FILE...
using au.com.rendaro.simian;

internal static class SimianTaskExample
{
	private static int Main(string[] args)
	{
		if (args.Length < 3)
		{
			System.Console.Error.WriteLine("Usage: TYPE REPORT_FILE|- FILE...");
			return 2;
		}
		SimianTask task = new SimianTask();
		task.setType(args[0]);
		if (args[1] != "-")
		{
			task.setToFile(new java.io.File(args[1]));
		}
		Checker checker = new Checker(task.createAuditListener(task), new Options());
		// args[2..] holds every path after the report file; there is at least one, since Length is
		// at least 3.
		new FileLoader(new StreamLoader(checker)).load(args[2..]);
		// Exits with 0 when check() returns true and 1 when it returns false; fewer than three
		// arguments give 2.
		return checker.check() ? 0 : 1;
	}
}
