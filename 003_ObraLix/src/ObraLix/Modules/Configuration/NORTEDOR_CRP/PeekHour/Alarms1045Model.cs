/*
 * Extends the 1042 alarm page with a float usage element labelled from resources and two elements
 * labelled with their data point's Description. The base constructor has built all twelve 1042
 * elements before these run.
 */
using System.ComponentModel;
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX.Properties;

namespace ObraLix.Modules.Configuration.NORTEDOR_CRP.PeekHour
{
    public class Alarms1045Model: Alarms1042Model
    {
        public Alarms1045Model(GMDeviceID dev, DPItem[] dp) : base(dev, dp)
        {
            AlarmsMIDusage = new ConfigElement<float>(GetDPByName("AlarmsMIDusage"), Resources.ZapełnienieBazy);
            // Looks up the same data point twice, once for the value and once for its Description.
            AlarmMIDlock = new ConfigElement<byte>(GetDPByName("AlarmMIDlock"), GetDPByName("AlarmMIDlock").Description);
            IndeksZMS = new ConfigElement<uint>(GetDPByName("Indeks ZMS"), GetDPByName("Indeks ZMS").Description);
        }

        public ConfigElement<float> AlarmsMIDusage { get; private set; }
        public ConfigElement<byte> AlarmMIDlock { get; private set; }
        public ConfigElement<uint> IndeksZMS { get; private set; }
    }
}
