/*
 * Enumerations for display formats and for pressure and temperature units, each stored in a byte
 * with values counting up from zero. In Formats the value moves the decimal point: value n gives
 * n+1 decimal places. So Format1 = 0 shows ######.# and Format5 = 4 shows ##.#####, with seven
 * digits in every case.
 */
using System.ComponentModel;
using ObraLix.Modules.Configuration.NORTEDOR_CRP.GasComposition;

namespace CRP03Configurator
{
    public enum Formats : byte
    {
        [Description("######.# (6.1)")]
        Format1 = 0,
        [Description("#####.## (5.2)")]
        Format2 = 1,
        [Description("####.### (4.3)")]
        Format3 = 2,
        [Description("###.#### (3.4)")]
        Format4 = 3,
        [Description("##.##### (2.5)")]
        Format5 = 4
    }

    public enum PressureUnits : byte
    {
        [Description("kPa")]
        kPa = 0,
        [Description("MPa")]
        MPa = 1,
        [Description("Bar")]
        Bar = 2,
        [Description("psi")]
        psi = 3
    }

    public enum TemperatureUnits : byte
    {
        [LocalizableDescription("tt5")]
        Celsius = 0,
        [LocalizableDescription("tt6")]
        Kelvin = 1,
        [LocalizableDescription("tt7")]
        Farenheit = 2,
        [LocalizableDescription("tt8")]
        Rankine = 3
    }
}
