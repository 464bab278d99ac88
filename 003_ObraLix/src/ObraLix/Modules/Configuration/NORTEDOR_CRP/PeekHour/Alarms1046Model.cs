using System.ComponentModel;
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP.PeekHour
{
    /// <summary>
    /// Adds the OffAlmZSG switch on top of the 1045 alarm page; AlarmsNORTEDOR03TModel adds the same
    /// switch on top of 1042.
    /// </summary>
    public class Alarms1046Model: Alarms1045Model
    {
        public Alarms1046Model(GMDeviceID dev, DPItem[] dp) : base(dev, dp)
        {
            AlarmsZSG = new ConfigElement<bool>(GetDPByName("OffAlmZSG"), GetDPByName("OffAlmZSG").Description);
        }

        public ConfigElement<bool> AlarmsZSG { get; private set; }
    }
}
