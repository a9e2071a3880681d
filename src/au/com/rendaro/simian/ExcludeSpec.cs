/*
 * Wraps a FileSpec as an exclusion and hands each match test straight to it.
 */
namespace au.com.rendaro.simian
{
	// Files to leave out, whatever includes them.
	internal sealed class ExcludeSpec : java.lang.Object
	{
		private FileSpec fileSpec;

		public ExcludeSpec(FileSpec fileSpec)
		{
			Preconditions.RequireNotNull(fileSpec, "fileSpec");
			this.fileSpec = fileSpec;
		}

		public bool Matches(java.io.File file)
		{
			return fileSpec.Matches(file);
		}
	}
}
