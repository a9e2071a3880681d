/*
 * Writes one line per duplicate block; FormattedAuditListener supplies the summary, the set's
 * duplicate text and the stream handling.
 */
namespace au.com.rendaro.simian
{
	// A line per block in Visual Studio's form, FILE(LINE): message.
	internal sealed class VisualStudioAuditListener : FormattedAuditListener
	{
		public VisualStudioAuditListener(java.io.OutputStream output, bool ownsOutput)
			: base(output, ownsOutput)
		{
		}

		public override void block(Block block)
		{
			Preconditions.RequireNotNull(block, "block");
			this.Println(new java.lang.StringBuffer().append(block.getSourceFile().getFilename()).append('(').append(block.getStartLineNumber()).append("): ").append(this.DescribeBlock(block)).toString());
		}
	}
}
