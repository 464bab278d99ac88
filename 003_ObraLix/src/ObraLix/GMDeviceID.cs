/*
 * Holds a device's identity (manufacturer, device type, and DP and ZD table versions), set only by
 * the constructors, either from a DeviceInfo09 plate or from four strings.
 */
using EvmeLix;

namespace ObraLix
{
    public class GMDeviceID
    {
        /// <summary>
        /// Maps the plate's DPTableVersion and ZDTableVersion onto DPVersion and ZDVersion.
        /// </summary>
        public GMDeviceID(DeviceInfo09 info)
        {
            Manufacturer = info.Manufacturer;
            DeviceType = info.DeviceType;
            DPVersion = info.DPTableVersion;
            ZDVersion = info.ZDTableVersion;
        }

        public GMDeviceID(string manufacturer, string devType, string dpVer, string zdVer)
        {
            Manufacturer = manufacturer;
            DeviceType = devType;
            DPVersion = dpVer;
            ZDVersion = zdVer;
        }

        public string Manufacturer { get; private set; }

        public string DeviceType { get; private set; }

        public string DPVersion { get; private set; }

        public string ZDVersion { get; private set; }
    }
}
