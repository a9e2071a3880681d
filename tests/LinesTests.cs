/*
 * Checks that shared runs of lines are found with each file's own line numbers, that SQL words
 * match across case, and that large files finish. These checks run the built program on files in a
 * temporary folder. It also drives the hash table and the tokenizer directly.
 */
using System.IO;
using System.Linq;
using au.com.rendaro.simian;
using Xunit;

namespace simian.Tests
{
	// From a file to lines and blocks: the tokenizer, the lines it makes and the table of blocks.
	public class LinesTests
	{
		private const string Shared = "one two\nthree four\nfive six\nseven eight\nnine ten\neleven twelve\nthirteen fourteen\n";

		[Fact]
		public void SharedLinesAreReportedWithTheFilesLineNumbers()
		{
			using Simian simian = new Simian();
			simian.Write("a.txt", "/* a comment\n   over two lines */\n\nfirst\n" + Shared + "last\n");
			// Here the shared lines follow one line, so they sit at 2 to 8.
			simian.Write("b.txt", "other\n" + Shared);
			var (exit, output) = simian.Run("*.txt");
			Assert.Equal(1, exit);
			Assert.Contains("Found 7 duplicate lines in the following files:", output);
			Assert.Contains("Between lines 5 and 11 in " + Path.Combine(simian.Folder, "a.txt"), output);
			Assert.Contains("Between lines 2 and 8 in " + Path.Combine(simian.Folder, "b.txt"), output);
			// A threshold of eight puts the seven shared lines below it.
			Assert.Contains("Found 0 duplicate lines", simian.Run("-threshold=8", "*.txt").Output);
		}

		[Fact]
		public void SqlWordsMatchWhateverTheirCaseUnlessCaseIsKept()
		{
			using Simian simian = new Simian();
			string sql = "SELECT name FROM people;\nUPDATE people SET age = 1;\nDELETE FROM people;\nINSERT INTO people VALUES (1);\nSELECT count(*) FROM people;\nCOMMIT;\n";
			simian.Write("a.sql", "-- a comment\n" + sql);
			simian.Write("b.sql", sql.ToLowerInvariant());
			Assert.Contains("Between lines 2 and 7 in", simian.Run("*.sql").Output);
			// With -ignoreIdentifierCase- the upper-case and lower-case copies no longer match.
			Assert.Contains("Found 0 duplicate lines", simian.Run("-ignoreIdentifierCase-", "*.sql").Output);
		}

		[Fact]
		public void FilesOfThousandsOfLinesRunThrough()
		{
			using Simian simian = new Simian();
			string copied = string.Concat(Enumerable.Range(0, 8).Select(i => "copied line " + i + "\n"));
			// Six thousand distinct lines put the copy at 6001 to 6008 in a.txt, while b.txt holds
			// it at 1 to 8. Eight lines in each of 2 files makes 16.
			simian.Write("a.txt", string.Concat(Enumerable.Range(0, 6000).Select(i => "a " + i + "\n")) + copied);
			simian.Write("b.txt", copied + string.Concat(Enumerable.Range(0, 6000).Select(i => "b " + i + "\n")));
			var (exit, output) = simian.Run("*.txt");
			Assert.Equal(1, exit);
			Assert.Contains("Between lines 6001 and 6008 in", output);
			Assert.Contains("Found 16 duplicate lines in 2 blocks in 2 files", output);
		}

		[Fact]
		public void TableKeepsEveryKeyThroughGrowthAndRemovalDuringAWalk()
		{
			LongKeyHashMap map = new LongKeyHashMap();
			for (long key = 0; key < 5000; key++)
			{
				map.Put(key * 64, key);
			}
			int visited = 0;
			EntryIterator entries = map.GetEntryIterator();
			while (entries.HasNext())
			{
				entries.MoveNext();
				visited++;
				// Each value is its key divided by 64, so the even values are removed while the
				// walk goes on. That is half the entries.
				if ((long) entries.GetValue() % 2 == 0)
				{
					entries.Remove();
				}
			}
			Assert.Equal(5000, visited);
			Assert.Equal(2500, map.Size());
			// Key 640 held the even value 10 and was removed; key 704 held 11 and stayed.
			Assert.Null(map.Get(64 * 10));
			Assert.Equal(11L, map.Get(64 * 11));
			map.Put(64 * 10, "back");
			Assert.Equal("back", map.Get(64 * 10));
			Assert.Equal(2501, map.GetKeys().Length);
		}

		[Fact]
		public void TokenizerReadsNumbersQuotesAndCommentsByItsRules()
		{
			using Simian simian = new Simian();
			string path = simian.Write("t.java", "x = -12.5 - .5 . y;\n'ab\\'c\nz /* a\nb */ w \"q\\\"r\"\n");
			SourceTokenizer tokenizer = new SourceTokenizer(new java.io.FileReader(path));
			tokenizer.SetSlashStarComments(true);
			tokenizer.ClearOrdinaryChar('/');
			var tokens = new System.Collections.Generic.List<string>();
			for (int token; (token = tokenizer.NextToken()) != SourceTokenizer.EofToken;)
			{
				tokens.Add(token == SourceTokenizer.NumberToken ? "#" + tokenizer.NumberValue.ToString(System.Globalization.CultureInfo.InvariantCulture)
					: token == SourceTokenizer.WordToken ? "w:" + tokenizer.WordValue
					: token == SourceTokenizer.EolToken ? "EOL" + tokenizer.GetLineNumber()
					: token == '"' || token == '\'' ? (char) token + tokenizer.WordValue : ((char) token).ToString());
			}
			// -12.5 is one number, but a lone minus before a space stays a char and .5 reads as
			// 0.5. The unclosed quote ends at the line's end with its escape undone. Each EOL
			// carries the number of the following line, and the line break inside the comment
			// still yields EOL4.
			Assert.Equal(new[] { "w:x", "=", "#-12.5", "-", "#0.5", ".", "w:y", ";", "EOL2", "'ab'c", "EOL3", "w:z", "EOL4", "w:w", "\"q\"r", "EOL5" }, tokens);
		}
	}
}
