/*
 * Callbacks a check reports to: its options, processed files, sets of blocks and a closing
 * summary.
 */
namespace au.com.rendaro.simian
{
    public interface AuditListener
    {
        void startCheck(Options options);
        void fileProcessed(SourceFile sourceFile);
        void startSet(int count);
        void block(Block block);
        void endSet(string text);
        void endCheck(CheckSummary summary);
    }
}
