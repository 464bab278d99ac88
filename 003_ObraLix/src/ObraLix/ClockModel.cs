/*
 * Clock settings model that binds three configuration elements to the data points the base class
 * finds by name: a byte flag named DST and two date strings. It also supplies a clock image and a
 * localized name for display.
 */
using System;
using DORRENIX.Properties;
using EvmeLix;
using EvmeLix.Factories;
using EvmeLix.GazModem;
using System.IO.Ports;

namespace ObraLix
{
    public class ClockModel : ModelConfigBase
    {
        public ClockModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // The third argument is each element's starting value: the flag starts at 1 and both
            // dates start as empty strings.
            DST = new ConfigElement<byte>(GetDPByName("DST"), Resources.AutomatycznaZmianaCzasu, 1);
            SummerDate = new ConfigElement<string>(GetDPByName("SummerDate"), Resources.CzasLetni, "");
            WinterDate = new ConfigElement<string>(GetDPByName("WinterDate"), Resources.CzasZimowy , "");
        }

        public override ImgElement Image
        {
            get 
            { 
                return ImgElement.Clock;
            }
        }

        public override string Name
        {
            get
            {
                return Resources.Zegar;
            }
        }


        public ConfigElement<byte> DST { get; private set; }

        public ConfigElement<String> SummerDate { get; private set; }

        public ConfigElement<String> WinterDate { get; private set; }
    }
}
