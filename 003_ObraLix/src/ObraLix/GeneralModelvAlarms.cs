/*
 * Binds general station settings like GeneralModel1036, except that the alarm state is split over
 * four 32-bit elements. These are bound to "Alarm0" through "Alarm3" instead of one 64-bit
 * "Alarm". Each element looks its parameter up by the exact name given here.
 */
using EvmeLix.GazModem;
using DORRENIX;
using EvmeLix;

namespace ObraLix
{
    public class GeneralModelvAlarms : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.General; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.generalTitle; }
        }

        public GeneralModelvAlarms(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // The station name starts empty and accepts only characters from space through '\x7f'.
            StationName = new ConfigElement<string>(GetDPByName("Nazwa stacji"), DORRENIX.Properties.Resources.NazwaStacji, "", new AsciiRangeValidator(' ', '\x7f'));
            // The byte elements "dtau", "HD" and "DST" are passed the values 10, 6 and 1.
            DTau = new ConfigElement<byte>(GetDPByName("dtau"), DORRENIX.Properties.Resources.OkresRejestracji, 10);
            HD = new ConfigElement<byte>(GetDPByName("HD"), DORRENIX.Properties.Resources.GodzinaPoczątkuDobyGaz, 6);
            DST = new ConfigElement<byte>(GetDPByName("DST"), DORRENIX.Properties.Resources.AutomatycznaZmianaCzasu, 1);
            SummerDate = new ConfigElement<string>(GetDPByName("SummerDate"), DORRENIX.Properties.Resources.CzasLetni, "");
            WinterDate = new ConfigElement<string>(GetDPByName("WinterDate"), DORRENIX.Properties.Resources.CzasZimowy, "");
            // All four alarm elements get the same resource label and no value argument. They
            // differ only in the parameter they bind.
            ActiveAlarm0 = new ConfigElement<uint>(GetDPByName("Alarm0"), DORRENIX.Properties.Resources.Alarmy);
            ActiveAlarm1 = new ConfigElement<uint>(GetDPByName("Alarm1"), DORRENIX.Properties.Resources.Alarmy);
            ActiveAlarm2 = new ConfigElement<uint>(GetDPByName("Alarm2"), DORRENIX.Properties.Resources.Alarmy);
            ActiveAlarm3 = new ConfigElement<uint>(GetDPByName("Alarm3"), DORRENIX.Properties.Resources.Alarmy);
            // "ConfigRez1" is bound as a RezP element with RezP.p2 as its value argument.
            ConfigRez = new ConfigElement<RezP>(GetDPByName("ConfigRez1"), DORRENIX.Properties.Resources.KonfiguracjaRez1WGM1, RezP.p2);
        }

        public ConfigElement<string> StationName { get; private set; }

        public ConfigElement<byte> HD { get; private set; }

        public ConfigElement<byte> DTau { get; private set; }

        public ConfigElement<byte> DST { get; private set; }

        public ConfigElement<string> SummerDate { get; private set; }

        public ConfigElement<string> WinterDate { get; private set; }

        public ConfigElement<uint> ActiveAlarm0 { get; private set; }

        public ConfigElement<uint> ActiveAlarm1 { get; private set; }

        public ConfigElement<uint> ActiveAlarm2 { get; private set; }

        public ConfigElement<uint> ActiveAlarm3 { get; private set; }

        public ConfigElement<RezP> ConfigRez { get; private set; }
    }
}
