/*
 * Names four GSM bands as byte codes 0 to 3.
 */
namespace SmartGas.Objects
{
    public enum GSMOperatorBand : byte
    {
        GSM_850 = 0x00,
        GSM_900 = 0x01,
        GSM_1800 = 0x02,
        GSM_1900 = 0x03
    }
}
