namespace au.com.rendaro.simian
{
	// The text of one significant line, as its tokens make it.
	public sealed class LineRange : java.lang.Object
	{
		private string text;

		public LineRange(string text)
		{
			Preconditions.RequireNotNull(text, "text");
			this.text = text;
		}

		public bool Contains(string value)
		{
			Preconditions.RequireNotNull(value, "value");
			return text.IndexOf(value, System.StringComparison.OrdinalIgnoreCase) >= 0;
		}

		public bool StartsWith(char c)
		{
			return text.Length > 0 && char.ToLowerInvariant(text[0]) == char.ToLowerInvariant(c);
		}

		public bool StartsWith(string prefix)
		{
			Preconditions.RequireNotNull(prefix, "prefix");
			return text.StartsWith(prefix, System.StringComparison.OrdinalIgnoreCase);
		}

		// The same for the same text in any file and any run.
		public int GetHash()
		{
			int hash = 0;
			for (int index = 0; index < text.Length; index++)
			{
				hash = 31 * hash + text[index];
			}
			return hash;
		}
	}
}
