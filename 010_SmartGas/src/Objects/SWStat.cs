/*
 * Two switch bits, SW1 and SW2, where 0x03 means both are set.
 */
using System;

namespace SmartGas.Objects
{
    [Flags]
    public enum SWStat : byte
    {
        NONE = 0x00,
        SW1 = 0x01,
        SW2 = 0x02
    }
}
