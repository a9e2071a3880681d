/*
 * Writes the report as one YAML document: a sets list, one entry per set with its line count,
 * blocks and optional text, then a summary mapping from PrintSummary. anySet records whether the
 * sets key has been written, so that the key appears once and a check with no sets still yields an
 * empty list. File names and text go through Quote.
 */
namespace au.com.rendaro.simian
{
	// One YAML document: the list of sets, each with its blocks and text, and the summary.
	internal sealed class YamlAuditListener : FormattedAuditListener
	{
		private bool anySet;

		public YamlAuditListener(java.io.OutputStream output, bool ownsOutput)
			: base(output, ownsOutput)
		{
		}

		public override void startSet(int lineCount)
		{
			base.startSet(lineCount);
			// The sets key is written just before the first set's entry.
			if (!anySet)
			{
				this.Println("sets:");
				anySet = true;
			}
			this.Println(new java.lang.StringBuffer().append("  - lineCount: ").append(lineCount).toString());
			this.Println("    blocks:");
		}

		public override void block(Block block)
		{
			Preconditions.RequireNotNull(block, "block");
			this.Println(new java.lang.StringBuffer().append("      - sourceFile: ").append(Quote(block.getSourceFile().getFilename())).toString());
			this.Println(new java.lang.StringBuffer().append("        startLineNumber: ").append(block.getStartLineNumber()).toString());
			this.Println(new java.lang.StringBuffer().append("        endLineNumber: ").append(block.getEndLineNumber()).toString());
		}

		public override void endSet(string text)
		{
			if (text != null)
			{
				// The text key sits at the level of lineCount, after the set's blocks.
				this.Println(new java.lang.StringBuffer().append("    text: ").append(Quote(text)).toString());
			}
		}

		protected override void PrintSummary(CheckSummary summary)
		{
			if (!anySet)
			{
				// No set was started, so the sets key is written here as an empty flow list and
				// the document keeps its shape.
				this.Println("sets: []");
			}
			this.Println("summary:");
			string[][] figures = SummaryFigures(summary);
			for (int index = 0; index < figures.Length; index++)
			{
				// For example "  processingTime: 1.250".
				this.Println(new java.lang.StringBuffer().append("  ").append(figures[index][0]).append(": ").append(figures[index][1]).toString());
			}
		}

		// A double-quoted scalar: backslashes, quotes and chars that YAML reads as breaks or
		// controls are escaped.
		private static string Quote(string text)
		{
			java.lang.StringBuffer quoted = new java.lang.StringBuffer().append('"');
			for (int index = 0; index < text.Length; index++)
			{
				char c = text[index];
				if (c == '"' || c == '\\')
				{
					quoted.append('\\').append(c);
				}
				else if (c < ' ' || (c >= '\u007f' && c <= '\u009f') || c == '\u2028' || c == '\u2029' || c == '\ufeff' || c >= '\ufffe')
				{
					quoted.append("\\u").append(((int) c).ToString("x4"));
				}
				else
				{
					quoted.append(c);
				}
			}
			return quoted.append('"').toString();
		}
	}
}
