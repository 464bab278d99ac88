/*
 * Result codes 0 to 5, all with the eeF106 prefix, where zero means OK.
 */
namespace EvmeLix.Devices
{
    public enum eKBFD : byte
    {
        eeF106_OK = 0x00,
        eeF106_UnknownKFD = 0x01,
        eeF106_ErrorLogin = 0x02,
        eeF106_ErrorAccess = 0x03,
        eeF106_WrongData = 0x04,
        eeF106_Error = 0x05
    }
}
