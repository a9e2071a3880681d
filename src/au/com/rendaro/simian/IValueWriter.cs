namespace au.com.rendaro.simian
{
    internal interface IValueWriter
    {
        const int FirstKind = 0;
        const int SecondKind = 1;
        const int ThirdKind = 2;
        const int FourthKind = 3;
        const int FifthKind = 4;
        const int SixthKind = 5;

        void WriteLineNumber(int lineNumber);
        void WriteNumber(double value);
        void WriteWord(string word, int kind);
        void WriteQuoted(string text, char quote);
        void WriteChar(char c);
        void WriteEnd();
    }
}
