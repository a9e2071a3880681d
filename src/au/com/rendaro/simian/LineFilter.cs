/*
 * Base line handler that forwards each line to the wrapped handler. Subclasses override OnLine and
 * call the base only for the lines they keep.
 */
namespace au.com.rendaro.simian
{
	internal class LineFilter : java.lang.Object, IBlockHandler
	{
		private IBlockHandler decorated;

		public LineFilter(IBlockHandler decorated)
		{
			Preconditions.RequireNotNull(decorated, "decorated");
			this.decorated = decorated;
		}

		public virtual void OnLine(int lineNumber, LineRange line)
		{
			decorated.OnLine(lineNumber, line);
		}
	}
}
