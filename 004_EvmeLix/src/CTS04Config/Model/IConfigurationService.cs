/*
 * Reads and writes the device configuration as EEPROMData blocks; Get also returns the
 * configuration version through cfgVer.
 */
using EvmeLix.GazModem;

namespace CTS04Config.Model
{
    public interface IConfigurationService
    {
        EEPROMData[] Get(out string cfgVer);
        bool Put(EEPROMData[] data);
    }
}
