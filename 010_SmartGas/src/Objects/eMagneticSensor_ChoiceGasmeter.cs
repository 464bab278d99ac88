/*
 * Gas meter selection for the magnetic sensor stored as short, with Description or
 * LocalizableDescription text for display.
 */
using System.ComponentModel;

namespace SmartGas.Objects
{
    public enum eMagneticSensor_ChoiceGasmeter : short
    {
        [LocalizableDescription("reedswitchinput")] eeMagneticSensor_ChoiceGasmeter_ReedSwitch,
        [Description("Metrix")] eeMagneticSensor_ChoiceGasmeter_Metrix,
        [Description("Intergaz / Elster")] eeMagneticSensor_ChoiceGasmeter_Intergaz = 2,
        [Description("Elektrometal")] eeMagneticSensor_ChoiceGasmeter_Elektrometal = 3,
        [Description("Itron")] eeMagneticSensor_ChoiceGasmeter_Itron = 4,
        [LocalizableDescription("other")] eeMagneticSensor_ChoiceGasmeter_Other = 5,
        /// <summary>
        /// Off, ParseFromGasmeterSerial and GasMeterRemoved take implicit values 6, 7 and 8 after
        /// Other = 5, so inserting a member before them shifts their numbers.
        /// </summary>
        [LocalizableDescription("off")] eeMagneticSensor_ChoiceGasmeter_Off, // off
        [LocalizableDescription("auto")] eeMagneticSensor_ChoiceGasmeter_ParseFromGasmeterSerial, // Parse
        MagneticSensor_GasMeterRemoved,
    }

}
