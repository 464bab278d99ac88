/*
 * Numeric alarm and event codes held as ushort. Alarm codes run without gaps from 0 to 45, while
 * event codes sit in two separate blocks starting at 1000 and 1100, so a raw value between 46 and
 * 999 has no name and Enum.IsDefined returns false for it.
 */
namespace SmartGas.Objects
{
    public enum AlarmCode : ushort
    {
        /// <summary>
        /// DeviceStart is 0, the default of the enum, so an uninitialised AlarmCode field reads as
        /// a device start.
        /// </summary>
        eAlarmCode_DeviceStart = 0,
        eAlarmCode_LFBDetectOn = 1,
        eAlarmCode_LFBDetectOff = 2,
        eAlarmCode_RTCChange = 3,
        eAlarmCode_VolumeChange = 4,
        eAlarmCode_EnergyChange = 5,
        eAlarmCode_GasMeterRemove = 6,
        eAlarmCode_GasMeterDetect = 7,
        eAlarmCode_CaseOpen = 8,
        eAlarmCode_CaseClosed = 9,
        eAlarmCode_RF1Detect = 10,  // wykrycie obecności czujnika nakładkowego typu J
        eAlarmCode_RF1Lost = 11, // brak kominkacji z czujnikiem typu J
        eAlarmCode_RegistationPeriodChange = 12,
        eAlarmCode_CalorificValueChange = 13,
        eAlarmCode_Upgrade = 14,
        eAlarmCode_ErrorEventNumber = 15,
        eAlarmCode_ErrorGSM = 16,              // bład GSM
        eAlarmCode_NumberCall = 17, //identyfikacja dzwoniącego CLIP user %s number %s
        eAlarmCode_VolumeOffsetSet = 18,
        eAlarmCode_EnergyOffsetSet = 19,
        eAlarmCode_SMSSendCountFinish = 20,
        eAlarmCode_SVMDetect = 21,
        eAlarmCode_Comparator = 22,
        eAlarmCode_RegistationHourlyChange = 23,
        eAlarmCode_RegistationMonthDailyChange = 24,
        eAlarmCode_OverlappedMaxVolume = 25,
        eAlarmCode_ReplaceBattery = 26,
        eAlarmCode_DefaultSystemDB = 27,
        eAlarmCode_DefaultConfigDB = 28,
        eAlarmCode_RecoveryCounters = 29,
        eAlarmCode_RecoveryConfig = 30,
        eAlarmCode_MagneticSensorCommunicationError = 31,
        eAlarmCode_MagneticSensorFatalError = 32,
        eAlarmCode_ParserFromGasmeterERROR = 33,
        eAlarmCode_DeviceRestartNow = 34,
        eAlarmCode_ResetDeviceBySupervisorGSM = 35,
        eAlarmCode_ExternalCrystalError = 36,
        eAlarmCode_ExternalCrystalOK = 37,
        eAlarmCode_GasmeterRemoveDetectERROR = 38,
        eAlarmCode_STC3100InitERROR = 39,
        eAlarmCode_LIS2DHInitERROR = 40,
        eAlarmCode_MAX_TEMPORAL_FLOW = 41,
        eAlarmCode_MAX_HOUR_FLOW = 42,
        eAlarmCode_SendSMSError = 43,
        eAlarmCode_ConfigBTS = 44,
        eAlarmCode_ClearDB = 45,

        /// <summary>
        /// The first event block covers 1000 to 1006, so any value of 1000 or more is an event
        /// rather than an alarm.
        /// </summary>
        eEventCode_ModemGSM = 1000,
        eEventCode_OPTO = 1001,
        eEventCode_StartGSMtask = 1002,
        eEventCode_ChangeParam = 1003,
        eEventCode_Button = 1004,
        eEventCode_AutoChangeTimeZone = 1005,
        eEventCode_ChangeParamByGazModem = 1006,

        /// <summary>
        /// The second event block covers 1100 to 1107; Comparator appears here at 1104 and also as
        /// an alarm at 22, so the two names differ only by prefix.
        /// </summary>
        eEventCode_MagneticSensorReInitForce = 1100,
        eEventCode_MagneticSensorReInit = 1101,
        eEventCode_MagneticSensorAutoAdaptation = 1102,
        eEventCode_ParserFromGasmeterOK = 1103,
        eEventCode_Comparator = 1104,
        eEventCode_DeviceRestartWait = 1105,
        eEventCode_GasmeterRemoveReInit = 1106,
        eEventCode_HourlyMaxIncreaseInfo = 1107,
    }

}
