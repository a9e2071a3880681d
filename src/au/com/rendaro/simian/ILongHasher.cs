/*
 * Maps a 64-bit long value to a 32-bit int hash.
 */
namespace au.com.rendaro.simian
{
    internal interface ILongHasher
    {
        int Hash(long value);
    }
}
