/*
 * Band selection codes 0 to 6, each naming one band or a combination of bands.
 */
namespace SmartGas.Objects
{
    public enum GSMBand : byte
    {
        EGSM_MODE = 0x00,
        DCS_MODE = 0x01,
        PCS_MODE = 0x02,
        GSM850_MODE = 0x03,
        EGSM_DCS_MODE = 0x04,
        GSM850_PCS_MODE = 0x05,
        GSM850_EGSM_DCS_PCS_MODE = 0x06
    }
}
