namespace au.com.rendaro.simian
{
    /// <summary>
    /// Read-only totals of a check, covering duplicate and overall file and line counts, a
    /// percentage and processing time.
    /// </summary>
    public interface CheckSummary
    {
        int getDuplicateFileCount();
        int getDuplicateLineCount();
        int getDuplicateBlockCount();
        int getDuplicateLinePercentage();
        int getTotalFileCount();
        int getTotalRawLineCount();
        int getTotalSignificantLineCount();
        long getProcessingTime();
    }
}
