/*
 * Byte codes that agree with the relative validity-period coding of SMS: H_1 = 11 gives (11 + 1) ×
 * 5 min = 60 min, and D_7 = 173 gives 173 − 166 = 7 days.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public enum SMSValidity : byte
    {
        [Description("1h")]
        H_1 = 0b1011,
        [Description("6h")]
        H_6 = 0b1000111,
        [Description("12h")]
        H_12 = 0b10001111,
        [Description("24h")]
        H_24 = 0b10100111,
        [Description("48h")]
        H_48 = 0b10101000,
        [Description("72h")]
        H_72 = 0b10101001,
        [Description("7d")]
        D_7 = 0b10101101,
        [Description("max")]
        Max = 0xff
    }
}
