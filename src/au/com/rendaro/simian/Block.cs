/*
 * Locates a range of lines in a source file and marks whether it is subsumed.
 */
namespace au.com.rendaro.simian
{
    public interface Block
    {
        SourceFile getSourceFile();
        int getStartLineNumber();
        int getEndLineNumber();
        bool isSubsumed();
    }
}
