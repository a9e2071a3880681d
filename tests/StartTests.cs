/*
 * Runs the program with no arguments and expects a nonzero exit code, the banner first, and the
 * usage text.
 */
using Xunit;

namespace simian.Tests
{
	public class StartTests
	{
		[Fact]
		public void NoFilesPrintsTheBannerAndUsageAndFails()
		{
			using Simian simian = new Simian();
			var (exit, output) = simian.Run();
			Assert.NotEqual(0, exit);
			Assert.StartsWith("Similarity Analyser", output);
			Assert.Contains("Usage: [options] [files]", output);
			Assert.Contains("-threshold=COUNT", output);
		}
	}
}
