/*
 * Access paths and configuration links; ConfigMode's default is NONE.
 */
namespace EvmeLix.GazModem
{
    public enum CTS04AccessMode
    {
        Opto,
        ConfigurationONLINE
    }

    public enum ConfigMode
    {
        NONE = 0,
        GPRS = 1,
        OPTO = 2
    }

}
