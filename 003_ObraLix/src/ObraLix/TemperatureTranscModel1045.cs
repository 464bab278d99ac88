/*
 * Builds the temperature settings model for one device table version. The constructor first
 * chooses, by device type and DP version, which DP item names hold the gas and ambient temperature
 * formats and the substitute temperature. It then wraps each temperature-related DP item in a
 * typed ConfigElement. The two format items are created first because most readings and limits are
 * looked up through them, gas values through FormatT and ambient ones through FormatTo. Lower and
 * upper limits are paired into LimitsModel objects.
 */
using System;
using CRP03Configurator;

namespace ObraLix
{
    public class TemperatureTranscModel1045 : ModelConfigBase,kTLimits
    {
        #region ModelConfigBase Members

        public override ImgElement Image
        {
            get { return ImgElement.Temperature; }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.Temperatura; }
        }

        #endregion

        public ConfigElement<string> tSN { get; private set; }
        public ConfigElement<float> t { get; private set; }
        public ConfigElement<float> tm { get; private set; }
        public ConfigElement<float> tmin { get; private set; }
        public ConfigElement<float> tmax { get; private set; }
        public ConfigElement<float> dlt { get; private set; }
        public ConfigElement<float> glt { get; private set; }
        public ConfigElement<float> tamb { get; private set; }
        public ConfigElement<byte> TSymCfg { get; private set; }
        public ConfigElement<Int16> TSim { get; private set; }
        public ConfigItemCRP03FormatCfg<Formats, TemperatureUnits> FormatT { get; private set; }
        public ConfigItemCRP03FormatCfg<Formats, TemperatureUnits> FormatTo { get; private set; }
        public ConfigElement<double> dltK1 { get; private set; }
        public ConfigElement<double> gltK1 { get; private set; }

        public TemperatureTranscModel1045(GMDeviceID devID, EvmeLix.GazModem.DPItem[] dp) : base(devID, dp)
        {
            // These defaults stay whenever DPVersion does not parse as a UInt16, whatever the
            // device type.
            String tGazu = "tmvcfg";
            String tOtocz = "tambvcfg";

            UInt16 dp_v;

            // NORTEDOR-03 at version 2 gives "tmvcfg" and "tovcfg", while NORTEDOR-03 at version
            // 22 and CRP-03 at any version give "tvcfg" and "tambvcfg".
            if (UInt16.TryParse(devID.DPVersion, out dp_v))
                {
                    // && binds tighter than ||, so any CRP-03 takes "tvcfg" at every version,
                    // while NORTEDOR-03 needs version 22 or above.
                    if (devID.DeviceType.StartsWith("CRP-03") || devID.DeviceType.StartsWith("NORTEDOR-03") && dp_v >= 22)
                    {
                        tGazu = "tvcfg";
                    }

                    // Only NORTEDOR-03 tables up to version 3 use "tovcfg" for the ambient format;
                    // later ones and CRP-03 keep "tambvcfg".
                    if (devID.DeviceType.StartsWith("NORTEDOR-03") && dp_v <= 3)
                    {
                        tOtocz = "tovcfg";
                    }
                }

            // Both format items must exist before the lines below, which pass them to the generic
            // GetDPByName; moving them later would pass null properties.
            FormatT = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(GetDPByName(tGazu), global::DORRENIX.Properties.Resources.FormatTGazu,0);
            FormatTo = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(GetDPByName(tOtocz), global::DORRENIX.Properties.Resources.FormatTOtoczenia,0);

            // The serial number, TSymCfg and the K1 limits are looked up without a format, and all
            // other values take FormatT, or FormatTo for ambient ones.
            tSN = new ConfigElement<string>(GetDPByName("tSN"), global::DORRENIX.Properties.Resources.NrFabrPT1000, global::DORRENIX.Properties.Resources.NumerFabrycznyTermometruPT1000);
            // The readings and limits from t to glt start as Single.NaN, while the values created
            // at the end start at 0.0f.
            t = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("t", FormatT), global::DORRENIX.Properties.Resources.TemperaturaGazu, Single.NaN);
            // tm is labelled with its DP item's own Name, found by a second plain GetDPByName
            // lookup. The values at the end follow the same pattern, while TSymCfg uses the item's
            // Description.
            tm = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tm", FormatT), GetDPByName("tm").Name, Single.NaN);
            tmin = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tmin", FormatT), global::DORRENIX.Properties.Resources.ZakresTemperaturyGazuMin, Single.NaN);
            tmax = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tmax", FormatT), global::DORRENIX.Properties.Resources.ZakresTemperaturyGazuMax, Single.NaN);
            tamb = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tamb", FormatTo), global::DORRENIX.Properties.Resources.TemperaturaOtoczenia, Single.NaN);
            dlt = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("dlt", FormatT), global::DORRENIX.Properties.Resources.DolnyLimitTemperatury, Single.NaN);
            glt = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("glt", FormatT), global::DORRENIX.Properties.Resources.GórnyLimitTemperatury, Single.NaN);
            // TLimit pairs the gas limits dlt and glt, so both must be created before it.
            TLimit = new LimitsModel(dlt, glt);

            String tempKey = "Tsym";

            // The type is upper-cased first, so the prefix match ignores case. NORTEDOR-03 at
            // version 26 gets "Tzast", while version 25 and every CRP-03 keep "Tsym".
            if (DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && int.Parse(DeviceID.DPVersion) >= 26)
            {
                tempKey = "Tzast";
            }

            // NORTEDOR-03 from version 26 names the substitute temperature "Tzast"; all other devices
            // use "Tsym".
            TSim = new ConfigElement<Int16>(GetDPByName<Formats, TemperatureUnits>(tempKey, FormatT), global::DORRENIX.Properties.Resources.TZastępcza,0);
            TSymCfg = new ConfigElement<byte>(GetDPByName("TSymCfg"), GetDPByName("TSymCfg").Description, 0);

            dltK1 = new ConfigElement<double>(GetDPByName("dltK1"), global::DORRENIX.Properties.Resources.Dolny, 0.0);
            gltK1 = new ConfigElement<double>(GetDPByName("gltK1"), global::DORRENIX.Properties.Resources.Górny, 0.0);
            // TK1Limits pairs dltK1 and gltK1 in the same way, as doubles with 0.0 defaults.
            TK1Limits = new LimitsModel(dltK1, gltK1);

            // tavg, the peak values and the D-suffixed minima and maxima are labelled by their DP
            // items' Names, and only the tamb pair is formatted through FormatTo.
            tavg = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tavg", FormatT), GetDPByName("tavg").Name, 0.0f); 

            tpeakMin = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tpeakMin", FormatT), GetDPByName("tpeakMin").Name, 0.0f); 
            tpeakMax = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tpeakMax", FormatT), GetDPByName("tpeakMax").Name, 0.0f);

            tMinD = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tMinD", FormatT), GetDPByName("tMinD").Name, 0.0f);
            tMaxD = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tMaxD", FormatT), GetDPByName("tMaxD").Name, 0.0f);

            tambMinD = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tambMinD", FormatTo), GetDPByName("tambMinD").Name, 0.0f);
            tambMaxD = new ConfigElement<float>(GetDPByName<Formats, TemperatureUnits>("tambMaxD", FormatTo), GetDPByName("tambMaxD").Name, 0.0f);
        }

        public LimitsModel TK1Limits { get; private set; }

        public LimitsModel TLimit { get; private set; }
        public ConfigElement<float> tavg { get; private set; }
        public ConfigElement<float> tpeakMin { get; private set; }
        public ConfigElement<float> tpeakMax { get; private set; }
        public ConfigElement<float> tMinD { get; private set; }
        public ConfigElement<float> tMaxD { get; private set; }
        public ConfigElement<float> tambMinD { get; private set; }
        public ConfigElement<float> tambMaxD { get; private set; }
    }
}
