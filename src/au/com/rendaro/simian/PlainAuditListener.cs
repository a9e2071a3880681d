/*
 * Writes the plain text report: a heading line per duplicate set, then one line per block with its
 * line range and file name, while the set text and summary come from the base.
 */
namespace au.com.rendaro.simian
{
	internal sealed class PlainAuditListener : FormattedAuditListener
	{
		public PlainAuditListener(java.io.OutputStream output, bool ownsOutput)
			: base(output, ownsOutput)
		{
		}

		public override void startSet(int lineCount)
		{
			base.startSet(lineCount);
			this.Println(new java.lang.StringBuffer().append("Found ").append(lineCount).append(" duplicate lines in the following files:").toString());
		}

		public override void block(Block block)
		{
			Preconditions.RequireNotNull(block, "block");
			this.Println(new java.lang.StringBuffer().append(" Between lines ").append(block.getStartLineNumber()).append(" and ").append(block.getEndLineNumber()).append(" in ").append(block.getSourceFile().getFilename()).toString());
		}
	}
}
