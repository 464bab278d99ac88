/*
 * Registration periods in minutes, each value equal to its minute count and each a divisor of 60,
 * e.g. 15 gives four periods per hour.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public enum RegPeriod : byte
    {
        [Description("60 min.")]
        Minutes_60 = 60,
        [Description("30 min.")]
        Minutes_30 = 30,
        [Description("20 min.")]
        Minutes_20 = 20,
        [Description("15 min.")]
        Minutes_15 = 15,
        [Description("12 min.")]
        Minutes_12 = 12,
    }
}
