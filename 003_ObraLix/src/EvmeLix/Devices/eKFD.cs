/*
 * Byte codes that run in sequence from 0x00 to 0x0B; eeKFD_Error is 0x7F and eeKFD_LangFlash is
 * 0xFF, both outside that run.
 */
namespace EvmeLix.Devices
{
    public enum eKFD : byte
    {
        eeKFD_MeasTunnel = 0x00,
        eeKFD_ResetToUpgrade = 0x01,
        eeKFD_EraseFlashToUpgrade = 0x02,
        eeKFD_GetStateFlashToUpgrade = 0x03,
        eeKFD_WriteFlashToUpgrade = 0x04,
        eeKFD_Reset = 0x05,
        eeKFD_EraseData = 0x06,
        eeKFD_GetScreenShot = 0x07,
        eeKFD_SetKey = 0x08,
        eeKFD_ReadUserRightsForDPItems = 0x09,
        eeKFD_SetLicenseToLFencoder = 0x0A,
        eeKFD_SetBatteryInPercent = 0x0B,
        eeKFD_LangFlash = 0xFF,
        eeKFD_Error = 0x7F,

    }
}
