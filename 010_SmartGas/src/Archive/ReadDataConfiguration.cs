/*
 * Holds the on/off choices for reading archive data; ten of the fifteen flags start true and the
 * other five default to false.
 */
using System;

namespace SmartGas.Archive
{
    /// <summary>
    /// Marks the type for runtime serialization, which stores the compiler-generated backing fields
    /// of the auto-properties.
    /// </summary>
    [Serializable]
    public class ReadDataConfiguration
    {
        public bool isEnergychkd { get; set; }
        public bool isVolumechkd { get; set; } = true;
        public bool isMaxHourlyUsagechkd { get; set; } = true;
        public bool isMaxTempUsagechkd { get; set; } = true;
        public bool isCalorificValuechkd { get; set; }
        public bool isValveStatechkd { get; set; }
        public bool isSMSSendchkd { get; set; } = true;
        public bool isSMSRecievedchkd { get; set; } = true;
        public bool isTemperaturechkd { get; set; } = true;
        public bool isGSMQualitychkd { get; set; } = true;
        public bool isBatterychkd { get; set; } = true;
        public bool isCommonObjUsed { get; set; } = true;
        public bool isPrepaidIdchkd { get; set; }
        public bool isDataCurrentchkd { get; set; }
        public bool isSavingModeOff { get; set; } = true;
    }

   

   
}
