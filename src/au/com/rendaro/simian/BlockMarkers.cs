/*
 * Holds a pair of text markers, read from "start:end" text, that tell whether a line opens or
 * closes a block by plain substring containment.
 */
using java.lang;

namespace au.com.rendaro.simian
{
	public sealed class BlockMarkers : java.lang.Object
	{
		private string start;

		private string end;

		public BlockMarkers(string start, string end)
		{
			Preconditions.RequireNotNull(start, "start");
			Preconditions.RequireNotNull(end, "end");
			this.start = start;
			this.end = end;
		}

		public bool isStart(LineRange line)
		{
			Preconditions.RequireNotNull(line, "line");
			return line.Contains(start);
		}

		public bool isEnd(LineRange line)
		{
			Preconditions.RequireNotNull(line, "line");
			return line.Contains(end);
		}

		/// <summary>
		/// Gives the same start:end shape that Parse reads, so markers built by Parse come back out
		/// unchanged.
		/// </summary>
		public override string toString()
		{
			return new StringBuffer()
				.append(start)
				.append(":")
				.append(end)
				.toString();
		}

		/// <summary>
		/// Splits at the first ':' and trims both sides. The colon may not come first and neither
		/// part may be empty after trimming, so " {{ : }} " gives "{{" and "}}", while "a:b:c"
		/// gives start "a" and end "b:c".
		/// </summary>
		internal static BlockMarkers Parse(string text)
		{
			Preconditions.RequireNotNull(text, "s");
			int separator = String.instancehelper_indexOf(text, ':');
			Preconditions.Require(separator > 0, "invalid block markers");
			string startMarker = String.instancehelper_trim(String.instancehelper_substring(text, 0, separator));
			string endMarker = String.instancehelper_trim(String.instancehelper_substring(text, separator + 1));
			Preconditions.Require(String.instancehelper_length(startMarker) > 0, "invalid block markers");
			Preconditions.Require(String.instancehelper_length(endMarker) > 0, "invalid block markers");
			return new BlockMarkers(startMarker, endMarker);
		}
	}
}
