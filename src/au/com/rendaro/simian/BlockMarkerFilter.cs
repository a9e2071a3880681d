/*
 * Drops every line between a start-marker line and its matching end-marker line, counting nested
 * starts, and never passes on a marker line itself. All other lines go to the wrapped handler.
 */
namespace au.com.rendaro.simian
{
	internal sealed class BlockMarkerFilter : LineFilter
	{
		private BlockMarkers markers;

		private int depth;

		public BlockMarkerFilter(IBlockHandler handler, BlockMarkers markers)
			: base(handler)
		{
			Preconditions.RequireNotNull(markers, "markers");
			this.markers = markers;
		}

		private bool IsInsideBlock()
		{
			return depth > 0;
		}

		public override void OnLine(int lineNumber, LineRange line)
		{
			// A line holding both markers counts as a start, since this test runs first.
			if (markers.isStart(line))
			{
				depth += 1;
			}
			else if (markers.isEnd(line))
			{
				depth += -1;
				if (depth < 1)
				{
					depth = 0;
				}
			}
			else if (!this.IsInsideBlock())
			{
				base.OnLine(lineNumber, line);
			}
		}
	}
}
