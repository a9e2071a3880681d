/*
 * Checks which files the command line, include and exclude specs and a config file select. Each
 * test writes a small tree through Simian, runs it and reads the loaded-file count from the
 * summary. The same tests also pin the exit codes for duplication, a missing config file and bad
 * options.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace simian.Tests
{
	public class FileSelectionTests
	{
		private static string Text(string tag)
		{
			// Builds eight lines whose string literals carry the tag, so two texts match only when
			// their tags are equal. Text("X") runs from int f1 = "X1"; to int f8 = "X8";.
			return string.Concat(Enumerable.Range(1, 8).Select(i => $"int f{i} = \"{tag}{i}\";\n"));
		}

		private static Simian Tree()
		{
			Simian simian = new Simian();
			simian.Write("src/a/X.java", Text("X"));
			simian.Write("src/b/Y.java", Text("Y"));
			simian.Write("src/gen/Z.java", Text("Z"));
			// notes.txt shares X.java's text, so only its name keeps it out of the .java
			// selections.
			simian.Write("notes.txt", Text("X"));
			return simian;
		}

		// The "in N files" of the "Processed a total of" line.
		private static int Loaded(string output)
		{
			// If the summary line is absent, Groups[1].Value is empty and int.Parse throws, which
			// fails the test.
			return int.Parse(Regex.Match(output, @"Processed a total of \d+ significant \(\d+ raw\) lines in (\d+) files").Groups[1].Value);
		}

		[Theory]
		[InlineData(3, "src/**/*.java")]
		[InlineData(2, "src/**/*.java", "-excludes=**/gen/*.java")]
		[InlineData(1, "src/a/*.java")]
		[InlineData(2, "src/a/X.java", "src/b/Y.java")]
		[InlineData(0, "nosuch/*.java")]
		[InlineData(3, "-includes=src/**/*.java")]
		[InlineData(1, "src/a/**/*.java")]
		[InlineData(2, "src/?/*.java")]
		public void LoadsTheFilesThatTheSpecsSelect(int count, params string[] args)
		{
			using Simian simian = Tree();
			var (exit, output) = simian.Run(args);
			Assert.Equal(0, exit);
			Assert.Equal(count, Loaded(output));
		}

		[Fact]
		public void ConfigFileDoesWhatItsArgumentsDo()
		{
			using Simian simian = Tree();
			simian.Write("simian.cfg", "  src/**/*.java \n\n-excludes=**/gen/*.java\n");
			var (exit, output) = simian.Run("-config=simian.cfg");
			// The config has padded and blank lines, yet it must act like the same two arguments
			// given directly. The timing line is cut from both outputs before they are compared.
			var (expectedExit, expected) = simian.Run("src/**/*.java", "-excludes=**/gen/*.java");
			Assert.Equal(2, Loaded(output));
			Assert.Equal(expectedExit, exit);
			Assert.Equal(Regex.Replace(expected, "Processing time.*", ""), Regex.Replace(output, "Processing time.*", ""));
		}

		[Fact]
		public void MissingConfigFileStopsWithAnError()
		{
			using Simian simian = Tree();
			var (exit, output) = simian.Run("-config=nosuch.cfg", "src/**/*.java");
			Assert.Equal(255, exit);
			Assert.Contains("Error: ", output);
			Assert.DoesNotContain("Processed a total of", output);
		}

		[Theory]
		[InlineData("Y", 0)]
		[InlineData("X", 1)]
		[InlineData("X", 0, "-failOnDuplication-")]
		public void ExitCodeTellsWhetherDuplicationFails(string secondTag, int expected, params string[] options)
		{
			using Simian simian = new Simian();
			simian.Write("X.java", Text("X"));
			simian.Write("Y.java", Text(secondTag));
			// The options come before the two files.
			var (exit, output) = simian.Run(options.Concat(new[] { "X.java", "Y.java" }).ToArray());
			Assert.Equal(expected, exit);
			Assert.Equal(2, Loaded(output));
		}

		[Theory]
		[InlineData(null)]
		[InlineData("-threshold=1")]
		[InlineData("-threshold=x")]
		[InlineData("-language=cobolx")]
		[InlineData("-formatter=pdf")]
		[InlineData("-nosuchoption")]
		public void NoFilesOrWrongOptionShowsUsage(string option)
		{
			using Simian simian = Tree();
			var (exit, output) = option == null ? simian.Run() : simian.Run(option, "src/**/*.java");
			Assert.Equal(255, exit);
			Assert.Contains("Usage: [options] [files]", output);
			Assert.DoesNotContain("Processed a total of", output);
		}
	}
}
