/*
 * Valve commands 1 and 2; zero names no operation.
 */
namespace SmartGas.Objects
{
    public enum ValveOperation : byte
    {
        SafeOpen = 0x01,
        Close = 0x02,
    }
}
