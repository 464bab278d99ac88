using System.ComponentModel;

namespace SmartGas.Objects
{
    // formalnie:  Try using enum with singular naming - Type
    // <http://msdn.microsoft.com/en-us/library/ms229058.aspx>
    // hovewer in our case this is tiny list
    // so pllural enum
    public enum SmartGasUnits : byte
    {
        /// <summary>
        /// The values are not in size order; for example, 1 m3 is 0 and 10 m3 is 1.
        /// </summary>
        [Description("10 m3 / 100 kWh")]
        imp10m3 = 1,
        [Description("1 m3 / 10 kWh")]
        imp1m3 = 0,
        [Description("0,1 m3 / 1 kWh")]
        imp0_1m3 = 15,
        [Description("0,01 m3 / 0,1 kWh ")]
        imp0_01m3 = 14,
    }
}
