/*
 * SIM or eSIM selection stored as byte 0 or 1.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public enum ESimMode : byte
    {
        [Description("SIM")]
        SIM = 0,
        [Description("eSIM")]
        eSIM = 1
    }
}
