/*
 * Access levels as bytes, from Guest 0 up to Producer 3.
 */
namespace EvmeLix.GazModem
{
    public enum CTS04AuthMode : byte
    {
        Producer = 3,
        Owner = 2,
        User = 1,
        Guest = 0
    }
}
