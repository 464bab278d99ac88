/*
 * Named result codes for the GSM module. AlarmItemExtraDescriptionProvider casts response codes
 * outside its error-table ranges to this enum and prints each name without the "eRetInfo_" prefix.
 */
namespace SmartGas.Alarms
{
    /// <summary>
    /// Result codes reported by the GSM module handling.
    /// </summary>
    internal enum eeRetInfo
    {
        eRetInfo_UnknownAsnwer = -100,
        eRetInfo_TimeOut = -99,
        eRetInfo_SMS_InfoReceive = -98,
        eRetInfo_RingIncoming = -50,
        eRetInfo_BT_InfoPair = -30,
        eRetInfo_BT_SPP_InfoConnect = -29,
        eRetInfo_BT_SPP_InfoReceive = -28,
        eRetInfo_BT_SPP_InfoDisConnect = -27,
        eRetInfo_BT_SPP_BuffSendIsFull = -26,
        eRetInfo_CREG_Continue = -20,
        eRetInfo_CGREG_Continue = -19,
        eRetInfo_HexDataReceiving = -18,
        eRetInfo_TransparentModeRead = -17,
        eRetInfo_TransparentGPRSModeRead = -16,
        eRetInfo_TransparentModeWrite = -15,
        eRetInfo_SIMNotInserted = -14,
        eRetInfo_Continue = -1,
        eRetInfo_AT_OK = 0,
        eRetInfo_RepeatCommand = 1,
        eRetInfo_LogGSM_OK = 2,
        eRetInfo_LogGPRS_OK = 3,
        eRetInfo_BaseInit = 4,
        eRetInfo_BluetoothOn = 5,
        eRetInfo_BT_SPP_Connected = 6,
        eRetInfo_BT_SPP_UnConnected = 7,
        eRetInfo_BT_SPP_ReceivedData = 8,
        eRetInfo_BT_SPP_SendedData = 9,
        eRetInfo_BT_MAX_PAIRED = 10,
        eRetInfo_SMS_Send_OK = 11,
        eRetInfo_SMS_Send_ERROR = 12,
        eRetInfo_SMS_Received_OK = 13,
        eRetInfo_FTP_Connected = 14,
        eRetInfo_FTP_Disconnected = 15,
        eRetInfo_NO_UPGRADE_FILE = 16,
        eRetInfo_UpgradeOK = 17,
        eRetInfo_FirmwareFileOK = 18,
        eRetInfo_IP_OpenOK = 19,
        eRetInfo_IP_CloseOK = 20,
        eRetInfo_IP_SendOK = 21,
        eRetInfo_IP_ReadOK = 22,
        eRetInfo_UpgradeModuleOff = 23,
        eRetInfo_WaitForTimeOut = 24,
        eRetInfo_NormalPowerDown = 99,
        eRetInfo_TimeOutError = 100,
        eRetInfo_SMSSendError = 101,
        eRetInfo_ErrorFTPFileDownload = 102,
        eRetInfo_FTP_UpgradeError = 103,
        eRetInfo_FILE_ReadUpgradeError = 104,
        /// <summary>
        /// Names starting eRetInfoError_ lack the "eRetInfo_" prefix, so the provider prints them
        /// in full.
        /// </summary>
        eRetInfoError_IP_Open = 105,
        eRetInfoError_IP_Send = 106,
        eRetInfo_RebootModule = 107,
        eRetInfo_ErrorAccessToGSM = 108,
        eRetInfoError_SPPRead = 109,
        eRetInfo_UnknowError = 199,
        eRetInfo_ErrorSIMNotInserted = 900,
        eRetInfo_PIN_Needed = 901,
        eRetInfo_PIN_Error = 902,
        eRetInfo_PUK_Required = 903,
        eRetInfo_PowerDownError = 904,
        eRetInfo_PIN_LastChanse = 905,
        eRetInfo_PowerUpError = 906,
        /// <summary>
        /// From here on the values serve as range bases rather than single results; the provider
        /// subtracts 1000 from codes 1001–1999 to look up FTP errors.
        /// </summary>
        eRetInfo_ErrorsUnsupported = 1000,
        /// <summary>
        /// Shares the value 1000 with the member above.
        /// </summary>
        eRetInfo_ErrorsFTP = 1000,
        /// <summary>
        /// Base of the file-error range; the provider subtracts 2000 from codes 5001–6999, so 5919
        /// looks up 3919.
        /// </summary>
        eRetInfo_ErrorsFile = 2000,
        /// <summary>
        /// Codes 10000–19999 minus this base index the CME table.
        /// </summary>
        eRetInfo_ErrorsCME = 10000,
        /// <summary>
        /// Codes of 20000 and above, minus this base, index the CMS table.
        /// </summary>
        eRetInfo_ErrorsCMS = 20000
    }
}
