using Xunit;

namespace simian.Tests
{
	public class SmokeTests
	{
		[Fact]
		public void NoFilesPrintsUsage()
		{
			using Simian simian = new Simian();
			var (exit, output) = simian.Run();
			Assert.NotEqual(0, exit);
			Assert.Contains("Usage: [options] [files]", output);
		}
	}
}
