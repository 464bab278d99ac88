/*
 * Valve states as bytes 0 to 4, with 0 meaning open.
 */
namespace SmartGas.Objects
{
    public enum ValveState : byte
    {
        Open = 0x00,
        CloseNoOperationActive = 0x01,
        CloseWaitingForActivation = 0x02,
        OpenLeakTest = 0x03,
        CloseOpeningError = 0x04,
    }
}
