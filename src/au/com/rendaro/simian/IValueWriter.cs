/*
 * Output sink for a token stream: line numbers, numbers, words tagged with one of six kind codes
 * (0 to 5), quoted text, single characters and an end marker.
 */
namespace au.com.rendaro.simian
{
    internal interface IValueWriter
    {
        const int UnclassifiedKind = 0;
        const int SecondKind = 1;
        const int VariableKind = 2;
        const int FourthKind = 3;
        const int TypeKind = 4;
        const int KeywordKind = 5;

        void WriteLineNumber(int lineNumber);
        void WriteNumber(double value);
        void WriteWord(string word, int kind);
        void WriteQuoted(string text, char quote);
        void WriteChar(char c);
        void WriteEnd();
    }
}
