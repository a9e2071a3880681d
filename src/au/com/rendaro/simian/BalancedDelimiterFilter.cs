/*
 * Counts open and close delimiter chars and, while any stay open, holds back line numbers and line
 * ends, so a bracketed span over several lines reaches the next writer as one line.
 */
namespace au.com.rendaro.simian
{
	internal class BalancedDelimiterFilter : TokenSinkDecorator
	{
		private char open;

		private char close;

		private int depth;

		public BalancedDelimiterFilter(char open, char close, IValueWriter decorated)
			: base(decorated)
		{
			this.open = open;
			this.close = close;
		}

		private bool IsNested()
		{
			return depth > 0;
		}

		public override void WriteLineNumber(int lineNumber)
		{
			if (!this.IsNested())
			{
				base.WriteLineNumber(lineNumber);
			}
		}

		public override void WriteChar(char ch)
		{
			if (ch == open)
			{
				depth += 1;
			}
			else if (ch == close)
			{
				depth += -1;
				// An extra close char never drives the count below zero, so a stray close does not
				// hide later line ends.
				if (depth < 0)
				{
					depth = 0;
				}
			}
			base.WriteChar(ch);
		}

		public override void WriteEnd()
		{
			if (!this.IsNested())
			{
				base.WriteEnd();
			}
		}
	}
}
