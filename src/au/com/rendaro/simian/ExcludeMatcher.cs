/*
 * Tests a file against a list of ExcludeSpec entries and stops at the first that matches; an empty
 * list matches nothing.
 */
namespace au.com.rendaro.simian
{
	// Whether a file matches any of the excludes.
	internal sealed class ExcludeMatcher : java.lang.Object
	{
		private java.util.List excludes;

		public ExcludeMatcher(java.util.List excludes)
		{
			Preconditions.RequireNotNull(excludes, "excludes");
			this.excludes = excludes;
		}

		public bool Matches(java.io.File file)
		{
			java.util.Iterator iterator = excludes.iterator();
			while (iterator.hasNext())
			{
				// Each entry must be an ExcludeSpec, or the cast throws.
				if (((ExcludeSpec) iterator.next()).Matches(file))
				{
					return true;
				}
			}
			return false;
		}
	}
}
