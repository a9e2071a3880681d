namespace au.com.rendaro.simian
{
	// The files to load: those that the file spec matches below its base folder.
	internal sealed class IncludeSpec : java.lang.Object
	{
		private FileSpec fileSpec;

		public IncludeSpec(FileSpec fileSpec)
		{
			Preconditions.RequireNotNull(fileSpec, "fileSpec");
			this.fileSpec = fileSpec;
		}

		public java.io.File GetBaseDirectory()
		{
			return fileSpec.GetBaseDirectory();
		}

		public bool Matches(java.io.File file)
		{
			return fileSpec.Matches(file);
		}

		public bool CanMatchBelow(java.io.File directory)
		{
			return fileSpec.CanMatchBelow(directory);
		}
	}
}
