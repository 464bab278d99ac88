using EvmeLix.GazModem;
using ObraLix.Modules.Configuration;

namespace ObraLix
{
    /// <summary>
    /// Generic configuration of a device that has no model of its own: one element for each data
    /// point of its DP table.
    /// </summary>
    public class DefaultConfiguration : BaseModel
    {
        public DefaultConfiguration(GMDeviceID devID, DPItem[] dp)
            : base(ConfigurationHelpers.GetDefaultConfigElements(dp), DORRENIX.Properties.Resources.Konfiguracja)
        {
            DeviceID = devID;
        }

        public GMDeviceID DeviceID { get; private set; }
    }
}
