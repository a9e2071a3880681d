/*
 * Folds one long into a running long hash by multiplying the seed by 31 and adding the value.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.lang;
namespace au.com.rendaro.simian
{
    internal sealed class HashCombiner : Object
    {
        private const int Multiplier = 31;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private HashCombiner()
        {
            Preconditions.Fail("Constructor should not be called");
        }

        public static long Combine(long seed, long value)
        {
            // The fold depends on order: Combine(5, 7) is 162, while Combine(7, 5) is 222.
            return Multiplier * seed + value;
        }
    }
}
