/*
 * Binds the same general station settings as GeneralModel, each looked up by the exact parameter
 * name given here. It adds a "ConfigRez1" parameter bound as a RezP element.
 */
using EvmeLix.GazModem;
using DORRENIX;
using EvmeLix;

namespace ObraLix
{
    public class GeneralModel1036 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.General; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.generalTitle; }
        }

        public GeneralModel1036(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // The station name is limited by the validator to characters from space through
            // '\x7f', and it starts from an empty string.
            StationName = new ConfigElement<string>(GetDPByName("Nazwa stacji"), DORRENIX.Properties.Resources.NazwaStacji, "", new AsciiRangeValidator(' ', '\x7f'));
            DTau = new ConfigElement<byte>(GetDPByName("dtau"), DORRENIX.Properties.Resources.OkresRejestracji, 10);
            HD = new ConfigElement<byte>(GetDPByName("HD"), DORRENIX.Properties.Resources.GodzinaPoczątkuDobyGaz, 6);
            DST = new ConfigElement<byte>(GetDPByName("DST"), DORRENIX.Properties.Resources.AutomatycznaZmianaCzasu, 1);
            SummerDate = new ConfigElement<string>(GetDPByName("SummerDate"), DORRENIX.Properties.Resources.CzasLetni, "");
            WinterDate = new ConfigElement<string>(GetDPByName("WinterDate"), DORRENIX.Properties.Resources.CzasZimowy, "");
            // Alarm is a single 64-bit ulong with no value argument, unlike the four 32-bit words
            // in GeneralModelvAlarms.
            ActiveAlarm = new ConfigElement<ulong>(GetDPByName("Alarm"), DORRENIX.Properties.Resources.Alarmy);
            // The RezP element is passed RezP.p2 as its value argument.
            ConfigRez = new ConfigElement<RezP>(GetDPByName("ConfigRez1"), DORRENIX.Properties.Resources.KonfiguracjaRez1WGM1, RezP.p2);
        }

        public ConfigElement<string> StationName { get; private set; }

        public ConfigElement<byte> HD { get; private set; }

        public ConfigElement<byte> DTau { get; private set; }

        public ConfigElement<byte> DST { get; private set; }

        public ConfigElement<string> SummerDate { get; private set; }

        public ConfigElement<string> WinterDate { get; private set; }

        public ConfigElement<ulong> ActiveAlarm { get; private set; }

        public ConfigElement<RezP> ConfigRez { get; private set; }
    }
}
