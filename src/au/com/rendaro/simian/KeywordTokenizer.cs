namespace au.com.rendaro.simian
{
	// Gives each word its kind: a primitive type or a word that begins with a capital is a type
	// name, a keyword is a keyword, and any other word is a variable.
	internal sealed class KeywordTokenizer : TokenSinkDecorator
	{
		private java.util.Set primitiveTypes;

		private java.util.Set keywords;

		public KeywordTokenizer(IValueWriter writer, java.util.Set primitiveTypes, java.util.Set keywords)
			: base(writer)
		{
			Preconditions.RequireNotNull(primitiveTypes, "primitiveTypes");
			Preconditions.RequireNotNull(keywords, "keywords");
			this.primitiveTypes = primitiveTypes;
			this.keywords = keywords;
		}

		public override void WriteWord(string word, int type)
		{
			Preconditions.RequireNotNull(word, "word");
			// Primitive types are tested first, so a word found in both sets is a type. A word
			// beginning with a capital, such as String, is a type name. The word must not be
			// empty, because charAt(0) is read.
			if (primitiveTypes.contains(word))
			{
				base.WriteWord(word, IValueWriter.TypeKind);
			}
			else if (keywords.contains(word))
			{
				base.WriteWord(word, IValueWriter.KeywordKind);
			}
			else if (java.lang.Character.isUpperCase(java.lang.String.instancehelper_charAt(word, 0)))
			{
				base.WriteWord(word, IValueWriter.TypeKind);
			}
			else
			{
				base.WriteWord(word, IValueWriter.VariableKind);
			}
		}
	}
}
