/*
 * LF channel source with implicit values 0 to 2: reed switch, internal or external, where 0 is the
 * default.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public enum eMagneticSensor_SelectionChannelLF
    {
        [Description("Kontaktron")]
        eeMagneticSensor_SelectionChannelLF_ReedSwitch,	
        [Description("Wewnętrzny")]
        eeMagneticSensor_SelectionChannelLF_Internal, 
        [Description("Zewnętrzny")]
        eeMagneticSensor_SelectionChannelLF_External
    }
}
