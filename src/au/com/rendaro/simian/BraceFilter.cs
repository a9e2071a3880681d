/*
 * Drops every '{' and '}' handed to WriteChar before it reaches the wrapped writer, so braces take
 * no part in what is written downstream. All other characters pass through unchanged.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.io;
using java.lang;
using java.util;
namespace au.com.rendaro.simian
{
    internal sealed class BraceFilter : TokenSinkDecorator
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BraceFilter(IValueWriter writer) : base(writer)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void WriteChar(char c)
        {
            switch (c)
            {
                case '{':
                case '}':
                    // Braces are swallowed: nothing is forwarded for them.
                    break;
                default:
                    base.WriteChar(c);
                    break;
            }
        }
    }
}
