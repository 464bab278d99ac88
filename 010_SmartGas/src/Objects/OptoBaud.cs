/*
 * Optical port speed codes 0 to 3, each Description giving the bit rate, e.g. 2 selects 57600 bps.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public enum OptoBaud : byte
    {
        [Description("9600 bps")]
        eBaud_9600 = 0x00,
        [Description("19200 bps")]
        eBaud_19200 = 0x01,
        [Description("57600 bps")]
        eBaud_57600 = 0x02,
        [Description("115200 bps")]
        eBaud_115200 = 0x03
    }
}
