/*
 * Event transport link as a byte: Forbidden 0, SMS 1, GPRS_UDP 2 and GPRS_TCP 3.
 */
namespace SmartGas.Objects
{
    public enum EventLink : byte
    {
        Forbidden,
        SMS,
        GPRS_UDP,
        GPRS_TCP = 0x03
    }
}
