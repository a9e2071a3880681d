namespace au.com.rendaro.simian
{
	// An absolute path that may hold wildcards: '*' any run of chars within one folder or file
	// name, '?' one char, and a "**" folder any number of folders, none included.
	internal sealed class FileSpec : java.lang.Object
	{
		private const string AnyFolders = "**";

		private string[] segments;

		public FileSpec(string path)
		{
			Preconditions.RequireNotNull(path, "path");
			this.segments = Split(path);
		}

		private static string[] Split(string path)
		{
			return path.Split(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
		}

		private static bool HasWildcard(string segment)
		{
			return segment.IndexOfAny(new char[] { '*', '?' }) >= 0;
		}

		// The deepest folder before the first wildcard; for a path without one, its folder.
		public java.io.File GetBaseDirectory()
		{
			int count = 0;
			while (count < segments.Length - 1 && !HasWildcard(segments[count]))
			{
				count++;
			}
			string directory = string.Join(System.IO.Path.DirectorySeparatorChar, segments, 0, count);
			return new java.io.File(directory.Length > 0 ? directory : System.IO.Path.DirectorySeparatorChar.ToString());
		}

		public bool Matches(java.io.File file)
		{
			Preconditions.RequireNotNull(file, "file");
			return this.Matches(0, Split(file.getAbsolutePath()), 0, false);
		}

		// Whether a file below the folder may match.
		public bool CanMatchBelow(java.io.File directory)
		{
			Preconditions.RequireNotNull(directory, "directory");
			return this.Matches(0, Split(directory.getAbsolutePath()), 0, true);
		}

		private bool Matches(int segment, string[] path, int index, bool below)
		{
			if (index == path.Length)
			{
				if (below)
				{
					return segment < segments.Length;
				}
				while (segment < segments.Length && segments[segment] == AnyFolders)
				{
					segment++;
				}
				return segment == segments.Length;
			}
			if (segment == segments.Length)
			{
				return false;
			}
			if (segments[segment] == AnyFolders)
			{
				return this.Matches(segment + 1, path, index, below) || this.Matches(segment, path, index + 1, below);
			}
			return MatchesName(segments[segment], 0, path[index], 0) && this.Matches(segment + 1, path, index + 1, below);
		}

		private static bool MatchesName(string pattern, int p, string name, int n)
		{
			while (p < pattern.Length)
			{
				char c = pattern[p];
				if (c == '*')
				{
					for (int rest = n; rest <= name.Length; rest++)
					{
						if (MatchesName(pattern, p + 1, name, rest))
						{
							return true;
						}
					}
					return false;
				}
				if (n == name.Length || (c != '?' && c != name[n]))
				{
					return false;
				}
				p++;
				n++;
			}
			return n == name.Length;
		}
	}
}
