/*
 * Writes the report as one XML document: startCheck opens the simian and check elements, each set
 * becomes a set element holding its block elements and an optional text element, and PrintSummary,
 * which the base's endCheck calls, writes the summary element and closes both. File names and
 * duplicate text pass through Escape; counts are written as they are.
 */
namespace au.com.rendaro.simian
{
	// One XML document: a set element per set, its blocks and text, and the summary.
	internal sealed class XmlAuditListener : FormattedAuditListener
	{
		public XmlAuditListener(java.io.OutputStream output, bool ownsOutput)
			: base(output, ownsOutput)
		{
		}

		public override void startCheck(Options options)
		{
			this.Println("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
			this.Println("<simian>");
			this.Println(" <check>");
		}

		public override void startSet(int lineCount)
		{
			base.startSet(lineCount);
			this.Println(new java.lang.StringBuffer().append("  <set lineCount=\"").append(lineCount).append("\">").toString());
		}

		public override void block(Block block)
		{
			Preconditions.RequireNotNull(block, "block");
			this.Println(new java.lang.StringBuffer().append("   <block sourceFile=\"").append(Escape(block.getSourceFile().getFilename())).append("\" startLineNumber=\"").append(block.getStartLineNumber()).append("\" endLineNumber=\"").append(block.getEndLineNumber()).append("\"/>").toString());
		}

		public override void endSet(string text)
		{
			if (text != null)
			{
				this.Println(new java.lang.StringBuffer().append("   <text>").append(Escape(text)).append("</text>").toString());
			}
			// The set element closes here, so every startSet needs a matching endSet to keep the
			// document well formed.
			this.Println("  </set>");
		}

		protected override void PrintSummary(CheckSummary summary)
		{
			java.lang.StringBuffer element = new java.lang.StringBuffer().append("  <summary");
			string[][] figures = SummaryFigures(summary);
			for (int index = 0; index < figures.Length; index++)
			{
				// Each figure becomes an attribute, such as duplicateLineCount="12"; the values
				// are numbers and need no escaping.
				element.append(' ').append(figures[index][0]).append("=\"").append(figures[index][1]).append('"');
			}
			this.Println(element.append("/>").toString());
			this.Println(" </check>");
			this.Println("</simian>");
		}

		// Escapes markup, and leaves out the control chars that XML does not allow.
		private static string Escape(string text)
		{
			// For example a<b&c becomes a&lt;b&amp;c.
			java.lang.StringBuffer escaped = new java.lang.StringBuffer();
			for (int index = 0; index < text.Length; index++)
			{
				char c = text[index];
				if (c == '&')
				{
					escaped.append("&amp;");
				}
				else if (c == '<')
				{
					escaped.append("&lt;");
				}
				else if (c == '>')
				{
					escaped.append("&gt;");
				}
				else if (c == '"')
				{
					escaped.append("&quot;");
				}
				else if ((c >= ' ' && c < '\ufffe') || c == '\t' || c == '\n' || c == '\r')
				{
					escaped.append(c);
				}
			}
			return escaped.toString();
		}
	}
}
