using java.lang;

namespace au.com.rendaro.simian
{
	/// <summary>
	/// Changes only double-quoted strings; everything else goes on as it came.
	/// </summary>
	internal sealed class StringCaseNormalizer : TokenSinkDecorator
	{
		public StringCaseNormalizer(IValueWriter decorated)
			: base(decorated)
		{
		}

		public override void WriteQuoted(string text, char quote)
		{
			Preconditions.RequireNotNull(text, "text");
			// Only double-quoted strings are lowered; single-quoted chars keep their case.
			if (quote == '"')
			{
				base.WriteQuoted(String.instancehelper_toLowerCase(text), quote);
			}
			else
			{
				base.WriteQuoted(text, quote);
			}
		}
	}
}
