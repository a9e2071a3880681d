/*
 * Writes two files that share two six-line sets in crossed order and runs the program with each
 * report format. Each report is read back into sorted FILE:START-END strings and duplicate texts
 * and compared with the four expected blocks. Other tests cover an empty YAML report, the chars
 * XML leaves out, two formatters in one run, and the SimianTask example project, found by walking
 * up from the test binaries.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;
using YamlDotNet.RepresentationModel;

namespace simian.Tests
{
	public class ReportTests
	{
		// Markup and quoting chars, for the xml and yaml escapes.
		private const string P = "if (a < b && c > d) x = \"q\\\"uo\\\\te\";\ny = 'z'; // colon: # hash - [x] {y}\nString s = \"tab\there\";\nz = a & b | c ^ d;\nw = \"<tag attr='v'>\";\nv = 1;\n";
		private const string Q = "alpha beta\ngamma delta\nepsilon zeta\neta theta\niota kappa\nlambda mu\n";

		// Two sets: P at lines 1-6 of a and 8-13 of "b c", Q the other way round.
		private static Simian Pair(string p = P, string q = Q)
		{
			Simian simian = new Simian();
			simian.Write("a.txt", p + "only in a\n" + q);
			// The space in the second file's name has to survive every format's path output.
			simian.Write("b c.txt", q + "only in b\n" + p);
			return simian;
		}

		private static string[] ExpectedBlocks(Simian simian)
		{
			string a = Path.Combine(simian.Folder, "a.txt"), b = Path.Combine(simian.Folder, "b c.txt");
			// Already in ordinal order, matching the sort Read applies.
			return new[] { $"{a}:1-6", $"{a}:8-13", $"{b}:1-6", $"{b}:8-13" };
		}

		private static string Scalar(YamlNode node, string key)
		{
			return ((YamlScalarNode)((YamlMappingNode)node)[key]).Value;
		}

		// The blocks ("FILE:START-END") and the duplicate texts that a report holds.
		private static (string[] Blocks, string[] Texts) Read(string format, string report)
		{
			List<string> blocks = new List<string>(), texts = new List<string>();
			if (format == "xml")
			{
				XDocument document = XDocument.Parse(report);
				// XML blocks come from the block elements' attributes, and texts come from the
				// text elements.
				blocks.AddRange(document.Descendants("block").Select(b => $"{b.Attribute("sourceFile").Value}:{b.Attribute("startLineNumber").Value}-{b.Attribute("endLineNumber").Value}"));
				texts.AddRange(document.Descendants("text").Select(t => t.Value));
			}
			else if (format == "yaml")
			{
				YamlStream yaml = new YamlStream();
				yaml.Load(new StringReader(report));
				// YAML holds a sets sequence; each set has a blocks sequence and may have a text.
				foreach (YamlMappingNode set in (YamlSequenceNode)((YamlMappingNode)yaml.Documents[0].RootNode)["sets"])
				{
					blocks.AddRange(((YamlSequenceNode)set["blocks"]).Select(b => $"{Scalar(b, "sourceFile")}:{Scalar(b, "startLineNumber")}-{Scalar(b, "endLineNumber")}"));
					if (set.Children.ContainsKey("text"))
					{
						texts.Add(Scalar(set, "text"));
					}
				}
			}
			else
			{
				string pattern = new Dictionary<string, string>
				{
					["plain"] = @"^ Between lines (?<s>\d+) and (?<e>\d+) in (?<f>.+)$",
					["emacs"] = @"^(?<f>.+):(?<s>\d+): Found 6 duplicate lines \(lines \k<s> to (?<e>\d+)\)$",
					["vs"] = @"^(?<f>.+)\((?<s>\d+)\): Found 6 duplicate lines \(lines \k<s> to (?<e>\d+)\)$",
				}[format];
				blocks.AddRange(Regex.Matches(report, pattern, RegexOptions.Multiline).Select(m => $"{m.Groups["f"]}:{m.Groups["s"]}-{m.Groups["e"]}"));
				// These formats have no text field, so a text counts as reported when the whole of
				// P or Q appears in the output.
				texts.AddRange(new[] { P, Q }.Where(report.Contains));
			}
			// Ordinal sorting makes the comparison independent of the order in which each format
			// lists its blocks.
			blocks.Sort(StringComparer.Ordinal);
			texts.Sort(StringComparer.Ordinal);
			return (blocks.ToArray(), texts.ToArray());
		}

		[Theory]
		[InlineData("plain", false)]
		[InlineData("plain", true)]
		[InlineData("xml", false)]
		[InlineData("xml", true)]
		[InlineData("emacs", false)]
		[InlineData("emacs", true)]
		[InlineData("vs", false)]
		[InlineData("vs", true)]
		[InlineData("yaml", false)]
		[InlineData("yaml", true)]
		public void EachFormatReportsTheBlocksAndOnRequestTheText(string format, bool text)
		{
			using Simian simian = Pair();
			var (exit, _) = simian.Run(new[] { $"-formatter={format}:report.out", "a.txt", "b c.txt" }.Concat(text ? new[] { "-reportDuplicateText" } : new string[0]).ToArray());
			var (blocks, texts) = Read(format, File.ReadAllText(Path.Combine(simian.Folder, "report.out")));
			Assert.Equal(1, exit);
			Assert.Equal(ExpectedBlocks(simian), blocks);
			// Q sorts before P because 'a' precedes 'i' ordinally.
			Assert.Equal(text ? new[] { Q, P } : new string[0], texts);
		}

		[Fact]
		public void YamlWithoutDuplicationHoldsAnEmptySetList()
		{
			using Simian simian = new Simian();
			simian.Write("a.txt", P);
			simian.Write("b c.txt", Q);
			var (exit, _) = simian.Run("-formatter=yaml:report.out", "a.txt", "b c.txt");
			YamlStream yaml = new YamlStream();
			yaml.Load(new StringReader(File.ReadAllText(Path.Combine(simian.Folder, "report.out"))));
			YamlMappingNode root = (YamlMappingNode)yaml.Documents[0].RootNode;
			Assert.Equal(0, exit);
			// Exit 0 when nothing is duplicated, where the other tests get 1.
			Assert.Empty((YamlSequenceNode)root["sets"]);
			Assert.Equal("2", Scalar(root["summary"], "totalFileCount"));
		}

		// XML allows neither control chars nor U+FFFF: the report leaves them out of the text.
		[Fact]
		public void XmlLeavesOutCharsThatXmlDoesNotAllow()
		{
			using Simian simian = Pair(P.Replace("v = 1;", "v = \"\u0001\uffff\";"));
			simian.Run("-formatter=xml:report.out", "-reportDuplicateText", "a.txt", "b c.txt");
			var (blocks, texts) = Read("xml", File.ReadAllText(Path.Combine(simian.Folder, "report.out")));
			Assert.Equal(ExpectedBlocks(simian), blocks);
			// The rest of P, with its markup and quotes, comes back unchanged after XML parsing,
			// so only the two chars are gone.
			Assert.Equal(new[] { Q, P.Replace("v = 1;", "v = \"\";") }, texts);
		}

		[Fact]
		public void PlainOnTheConsoleAndXmlInAFile()
		{
			using Simian simian = Pair();
			var (exit, output) = simian.Run("-formatter=plain", "-formatter=xml:report.xml", "a.txt", "b c.txt");
			Assert.Equal(1, exit);
			Assert.Equal(ExpectedBlocks(simian), Read("plain", output).Blocks);
			// The console output must be the plain report alone, with no XML mixed in.
			Assert.DoesNotContain("<simian>", output);
			Assert.Equal(ExpectedBlocks(simian), Read("xml", File.ReadAllText(Path.Combine(simian.Folder, "report.xml"))).Blocks);
		}

		// Runs the SimianTask example, which does Ant's part, in the test's folder.
		private static (int Exit, string Output) RunExample(Simian simian, params string[] args)
		{
			string repo = AppContext.BaseDirectory;
			while (!File.Exists(Path.Combine(repo, "examples", "SimianTaskExample.csproj")))
			{
				// BaseDirectory ends with a separator, and trimming it makes GetDirectoryName
				// return the parent rather than the same folder.
				repo = Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(repo));
			}
			// Arguments after -- go to the example program, which runs in the test folder.
			return simian.Dotnet(new[] { "run", "--disable-build-servers", "--project", Path.Combine(repo, "examples"), "--" }.Concat(args));
		}

		[Fact]
		public void SimianTaskExampleWritesItsReportIntoTheNamedFile()
		{
			using Simian simian = Pair();
			var (exit, output) = RunExample(simian, "XML", "report.xml", "a.txt", "b c.txt");
			// The example exits 0 even though duplicates are found; the output serves as the
			// failure message.
			Assert.True(exit == 0, output);
			Assert.Equal(ExpectedBlocks(simian), Read("xml", File.ReadAllText(Path.Combine(simian.Folder, "report.xml"))).Blocks);
		}

		[Fact]
		public void SimianTaskWithoutAReportFileReportsOnTheConsole()
		{
			using Simian simian = Pair();
			// A report file of - sends the plain report to the console.
			var (exit, output) = RunExample(simian, "plain", "-", "a.txt", "b c.txt");
			Assert.True(exit == 0, output);
			Assert.Equal(ExpectedBlocks(simian), Read("plain", output).Blocks);
		}
	}
}
