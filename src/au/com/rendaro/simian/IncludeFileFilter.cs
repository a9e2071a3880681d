namespace au.com.rendaro.simian
{
	// Accepts the files that the include matches and no exclude does, and the folders below
	// which the include may still match.
	internal sealed class IncludeFileFilter : java.lang.Object, java.io.FileFilter
	{
		private IncludeSpec include;

		private ExcludeMatcher excludes;

		public IncludeFileFilter(IncludeSpec include, ExcludeMatcher excludes)
		{
			Preconditions.RequireNotNull(include, "include");
			Preconditions.RequireNotNull(excludes, "excludes");
			this.include = include;
			this.excludes = excludes;
		}

		public bool accept(java.io.File file)
		{
			Preconditions.RequireNotNull(file, "file");
			if (file.isDirectory())
			{
				return include.CanMatchBelow(file);
			}
			return include.Matches(file) && !excludes.Matches(file);
		}
	}
}
