namespace au.com.rendaro.simian
{
	// A report written to a stream: the formats share the stream, the set's line count, the
	// duplicate text and the summary, and override what they write differently.
	internal abstract class FormattedAuditListener : java.lang.Object, AuditListener
	{
		private java.io.PrintStream output;

		private bool ownsOutput;

		private int setLineCount;

		// ownsOutput: whether the stream is the listener's own, to close at the end of the check;
		// otherwise it is only flushed.
		public FormattedAuditListener(java.io.OutputStream output, bool ownsOutput)
		{
			Preconditions.RequireNotNull(output, "output");
			this.output = new java.io.PrintStream(output);
			this.ownsOutput = ownsOutput;
		}

		protected void Println(string line)
		{
			output.println(line);
		}

		public virtual void startCheck(Options options)
		{
		}

		public virtual void fileProcessed(SourceFile sourceFile)
		{
		}

		public virtual void startSet(int lineCount)
		{
			setLineCount = lineCount;
		}

		public abstract void block(Block block);

		public virtual void endSet(string text)
		{
			if (text != null)
			{
				output.print(text);
			}
		}

		public void endCheck(CheckSummary summary)
		{
			Preconditions.RequireNotNull(summary, "summary");
			this.PrintSummary(summary);
			if (ownsOutput)
			{
				output.close();
			}
			else
			{
				output.flush();
			}
		}

		protected virtual void PrintSummary(CheckSummary summary)
		{
			this.Println(new java.lang.StringBuffer().append("Found ").append(summary.getDuplicateLineCount()).append(" duplicate lines in ").append(summary.getDuplicateBlockCount()).append(" blocks in ").append(summary.getDuplicateFileCount()).append(" files").toString());
			this.Println(new java.lang.StringBuffer().append("Processed a total of ").append(summary.getTotalSignificantLineCount()).append(" significant (").append(summary.getTotalRawLineCount()).append(" raw) lines in ").append(summary.getTotalFileCount()).append(" files").toString());
			this.Println(new java.lang.StringBuffer().append("Processing time: ").append(FormatSeconds(summary.getProcessingTime())).append("sec").toString());
		}

		// The summary's figures by name, for the formats that name them.
		protected static string[][] SummaryFigures(CheckSummary summary)
		{
			return new string[][]
			{
				new string[] { "duplicateFileCount", summary.getDuplicateFileCount().ToString() },
				new string[] { "duplicateLineCount", summary.getDuplicateLineCount().ToString() },
				new string[] { "duplicateBlockCount", summary.getDuplicateBlockCount().ToString() },
				new string[] { "totalFileCount", summary.getTotalFileCount().ToString() },
				new string[] { "totalRawLineCount", summary.getTotalRawLineCount().ToString() },
				new string[] { "totalSignificantLineCount", summary.getTotalSignificantLineCount().ToString() },
				new string[] { "processingTime", FormatSeconds(summary.getProcessingTime()) }
			};
		}

		protected static string FormatSeconds(long milliseconds)
		{
			return (milliseconds / 1000.0).ToString("0.000", System.Globalization.CultureInfo.InvariantCulture);
		}

		// The message that the emacs and vs formats give each block.
		protected string DescribeBlock(Block block)
		{
			return new java.lang.StringBuffer().append("Found ").append(setLineCount).append(" duplicate lines (lines ").append(block.getStartLineNumber()).append(" to ").append(block.getEndLineNumber()).append(")").toString();
		}
	}
}
