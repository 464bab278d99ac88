/*
 * Extends the 1042 alarm page with one bool element from the "OffAlmZSG" data point, labelled by
 * its Description and created after every 1042 element.
 */
using EvmeLix;
using EvmeLix.GazModem;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP.PeekHour
{
    public class AlarmsNORTEDOR03TModel : Alarms1042Model
    {
        public AlarmsNORTEDOR03TModel(GMDeviceID dev, DPItem[] dp) : base(dev, dp)
        {
            AlarmsZSG = new ConfigElement<bool>(GetDPByName("OffAlmZSG"), GetDPByName("OffAlmZSG").Description);
        }

        public ConfigElement<bool> AlarmsZSG { get; private set; }
    }
}
