/*
 * Binds general station settings like GeneralModel1036 but with no alarm element. It adds "Batt"
 * and "Etl" as ushort elements, each looked up by the exact parameter name given here.
 */
using EvmeLix.GazModem;
using DORRENIX;

namespace ObraLix
{
    public class GeneralModel1042 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.General; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.generalTitle; }
        }

        public GeneralModel1042(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Characters are limited to the range from space through '\x7f'.
            StationName = new ConfigElement<string>(GetDPByName("Nazwa stacji"), DORRENIX.Properties.Resources.NazwaStacji, "", new AsciiRangeValidator(' ', '\x7f'));
            DTau = new ConfigElement<byte>(GetDPByName("dtau"), DORRENIX.Properties.Resources.OkresRejestracji, 10);
            HD = new ConfigElement<byte>(GetDPByName("HD"), DORRENIX.Properties.Resources.GodzinaPoczątkuDobyGaz, 6);
            DST = new ConfigElement<byte>(GetDPByName("DST"), DORRENIX.Properties.Resources.AutomatycznaZmianaCzasu, 1);
            SummerDate = new ConfigElement<string>(GetDPByName("SummerDate"), DORRENIX.Properties.Resources.CzasLetni, "");
            WinterDate = new ConfigElement<string>(GetDPByName("WinterDate"), DORRENIX.Properties.Resources.CzasZimowy, "");
            // "ConfigRez1" is bound as a RezP element with RezP.p2 as its value argument, as in
            // GeneralModel1036.
            ConfigRez = new ConfigElement<RezP>(GetDPByName("ConfigRez1"), DORRENIX.Properties.Resources.KonfiguracjaRez1WGM1, RezP.p2);
            // Batt and Etl take their label from the parameter's own Description instead of a
            // resource, and GetDPByName runs twice for each, once for the parameter and once for
            // the label. Neither gets a value argument.
            Battery = new ConfigElement<ushort>(GetDPByName("Batt"), GetDPByName("Batt").Description);
            Etl = new ConfigElement<ushort>(GetDPByName("Etl"), GetDPByName("Etl").Description);
        }

        public ConfigElement<string> StationName { get; private set; }

        public ConfigElement<byte> HD { get; private set; }

        public ConfigElement<byte> DTau { get; private set; }

        public ConfigElement<byte> DST { get; private set; }

        public ConfigElement<string> SummerDate { get; private set; }

        public ConfigElement<string> WinterDate { get; private set; }

        public ConfigElement<RezP> ConfigRez { get; private set; }

        public ConfigElement<ushort> Battery { get; private set; }

        public ConfigElement<ushort> Etl { get; private set; }
    }
}
