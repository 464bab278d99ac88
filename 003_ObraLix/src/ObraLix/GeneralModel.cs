/*
 * Configuration page model for general station settings. It binds the parameters named "Nazwa
 * stacji", "dtau", "HD", "DST", "SummerDate", "WinterDate" and "Alarm" to typed elements with
 * resource labels, giving a value argument to all but the alarm.
 */
using EvmeLix;
using EvmeLix.GazModem;
using DORRENIX;

namespace ObraLix
{
    public class GeneralModel : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.General; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.generalTitle; }
        }

        public GeneralModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // The validator range runs from space to '\x7f', which is char codes 32 to 127.
            StationName = new ConfigElement<string>(GetDPByName("Nazwa stacji"), DORRENIX.Properties.Resources.NazwaStacji, "", new AsciiRangeValidator(' ', '\x7f'));
            // The byte elements "dtau", "HD" and "DST" are passed the values 10, 6 and 1.
            DTau = new ConfigElement<byte>(GetDPByName("dtau"), DORRENIX.Properties.Resources.OkresRejestracji, 10);
            HD = new ConfigElement<byte>(GetDPByName("HD"), DORRENIX.Properties.Resources.GodzinaPoczątkuDobyGaz, 6);
            DST = new ConfigElement<byte>(GetDPByName("DST"), DORRENIX.Properties.Resources.AutomatycznaZmianaCzasu, 1);
            SummerDate = new ConfigElement<string>(GetDPByName("SummerDate"), DORRENIX.Properties.Resources.CzasLetni, "");
            WinterDate = new ConfigElement<string>(GetDPByName("WinterDate"), DORRENIX.Properties.Resources.CzasZimowy, "");
            // The alarm word is a 64-bit ulong and uses the constructor overload without a value
            // argument.
            ActiveAlarm = new ConfigElement<ulong>(GetDPByName("Alarm"), DORRENIX.Properties.Resources.Alarmy);
        }

        public ConfigElement<string> StationName { get; private set; }

        public ConfigElement<byte> HD { get; private set; }

        public ConfigElement<byte> DTau { get; private set; }

        public ConfigElement<byte> DST { get; private set; }

        public ConfigElement<string> SummerDate { get; private set; }

        public ConfigElement<string> WinterDate { get; private set; }

        public ConfigElement<ulong> ActiveAlarm { get; private set; }
    }
}
