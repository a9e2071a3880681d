/*
 * Fans each audit event out to the listeners of the given list, in list order, so that one check
 * can feed several reports. The list is held as given and its size is read on every loop, so
 * listeners added to it later also get the events that follow.
 */
namespace au.com.rendaro.simian
{
	// Hands each event to every listener of the list, in order.
	internal sealed class CompositeAuditListener : java.lang.Object, AuditListener
	{
		private java.util.List listeners;

		public CompositeAuditListener(java.util.List listeners)
		{
			Preconditions.RequireNotNull(listeners, "listeners");
			this.listeners = listeners;
		}

		private AuditListener Get(int index)
		{
			// Each entry is cast as it is used; an entry that is not an AuditListener throws
			// InvalidCastException here.
			return (AuditListener) listeners.get(index);
		}

		public void startCheck(Options options)
		{
			// A listener that throws stops the event from reaching the ones after it in the list.
			for (int index = 0; index < listeners.size(); index++)
			{
				this.Get(index).startCheck(options);
			}
		}

		public void fileProcessed(SourceFile sourceFile)
		{
			for (int index = 0; index < listeners.size(); index++)
			{
				this.Get(index).fileProcessed(sourceFile);
			}
		}

		public void startSet(int lineCount)
		{
			for (int index = 0; index < listeners.size(); index++)
			{
				this.Get(index).startSet(lineCount);
			}
		}

		public void block(Block block)
		{
			for (int index = 0; index < listeners.size(); index++)
			{
				this.Get(index).block(block);
			}
		}

		public void endSet(string text)
		{
			for (int index = 0; index < listeners.size(); index++)
			{
				this.Get(index).endSet(text);
			}
		}

		public void endCheck(CheckSummary summary)
		{
			for (int index = 0; index < listeners.size(); index++)
			{
				this.Get(index).endCheck(summary);
			}
		}
	}
}
