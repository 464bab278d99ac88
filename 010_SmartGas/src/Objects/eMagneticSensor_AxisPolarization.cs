/*
 * Axis polarization with implicit values 0 to 2, so a default-initialised field reads as unknown.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public enum eMagneticSensor_AxisPolarization
    {
        [Description("Nieznana")]
        eeMagneticSensor_AxisPolarization_Unknown,	
        [Description("Dodatnia")]
        eeMagneticSensor_AxisPolarization_Positiv, 
        [Description("Ujemna")]
        eeMagneticSensor_AxisPolarization_Negativ
    }
}
