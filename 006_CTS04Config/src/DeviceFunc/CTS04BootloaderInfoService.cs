using EvmeLix;
using EvmeLix.Devices;

namespace CTS04Config.DeviceFunc
{
    /// <summary>
    /// Watches the text the device prints on its channel in debug mode and raises KeyValueFound
    /// for every line "KEY=value" or "KEY: value"; the listener is the CRP-03 one (003).
    /// </summary>
    public class CTS04BootloaderInfoService : CRP03BootloaderInfoService
    {
        public CTS04BootloaderInfoService(ICommunication channel)
            : base(channel)
        {
        }
    }
}
