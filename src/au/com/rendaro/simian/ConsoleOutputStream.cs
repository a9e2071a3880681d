namespace au.com.rendaro.simian
{
	// Writes to the console; closing it only flushes, so that the console stays open.
	internal sealed class ConsoleOutputStream : java.io.FilterOutputStream
	{
		public ConsoleOutputStream(java.io.PrintStream console)
			: base(console)
		{
		}

		public override void close()
		{
			this.flush();
		}
	}
}
