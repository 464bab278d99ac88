/*
 * Modem status bits in one byte with Logging as the top bit; 0x03 means both GSM and GPRS logged
 * in, and NONE is 0.
 */
using System;

namespace SmartGas.Objects
{
    [FlagsAttribute]
    public enum ModemState : byte
    {
        Logging = 0x80,
        InRoaming = 0x40,
        PinIncorrect = 0x20,
        SimNotInserted = 0x10,
        SimCommunicationNotPossible = 0x08,
        PukRequired = 0x04,
        GPRSLogged = 0x02,
        GSMLogged = 0x01,

        NONE = 0
    }
}
