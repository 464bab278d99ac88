/*
 * Temperature part for gas and ambient temperature. It first chooses the data-point names of the
 * two format elements from the device type and data-point version, then builds those formats. It
 * then looks up every temperature element together with its format, so unit models track format
 * changes. Gas readings, range, limits and statistics follow FormatT; ambient readings follow
 * FormatTo. The lower and upper limits are paired in a LimitsModel that validates each against the
 * other.
 */
using EvmeLix;
using EvmeLix.GazModem;
using CRP03Configurator;
using ObraLix.Modules.Configuration.Base;
using System;

namespace ObraLix
{
    public class TemperatureTranscCRP03Model : ModelConfigBase
    {
        public override ImgElement Image
        {
            get
            {
                return ImgElement.Temperature;
            }
        }

        public override string Name
        {
            get { return DORRENIX.Properties.Resources.Temperatura; }
        }

        public ConfigElement<string> tSN
        {
            get;
            private set;
        }

        public ConfigElement<float> t
        {
            get;
            private set;
        }

        public ConfigElement<float> tmin
        {
            get;
            private set;
        }
        
        public ConfigElement<float> tmax
        {
            get;
            private set;
        }

        public ConfigElement<float> dlt
        {
            get;
            private set;
        }

        public ConfigElement<float> glt
        {
            get;
            private set;
        }

        public ConfigElement<float> tamb
        {
            get;
            private set;
        }

        public ConfigItemCRP03FormatCfg<CRP03Configurator.Formats, TemperatureUnits> FormatT
        {
            get;
            private set;
        }

        public ConfigItemCRP03FormatCfg<CRP03Configurator.Formats, TemperatureUnits> FormatTo
        {
            get;
            private set;
        }

        public TemperatureTranscCRP03Model(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // Default names apply when the version isn't numeric. CRP-03 always uses "tvcfg";
            // NORTEDOR-03 uses it only from version 22, since && binds tighter than ||.
            var tempVariableName = "tmvcfg";
            var toVariableName = "tambvcfg";
            ushort ver;
            // With the second prefix, version "22" selects "tvcfg" and "tambvcfg", and version "3"
            // selects "tmvcfg" and "tovcfg". A version that cannot be parsed skips both checks,
            // even for the first prefix.
            if (ushort.TryParse(devID.DPVersion, out ver))
            {
                if (devID.DeviceType.StartsWith("CRP-03") ||
                    devID.DeviceType.StartsWith("NORTEDOR-03") && ver >= 22)
                {
                    tempVariableName = "tvcfg";
                }

                if (devID.DeviceType.StartsWith("NORTEDOR-03") && ver <= 3)
                {
                    toVariableName = "tovcfg";
                }
            }

            // The formats must exist before the elements below, which pass them to GetDPByName to
            // subscribe. A format passed as null would leave that element without unit tracking.
            this.FormatT = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(
                    GetDPByName(tempVariableName), DORRENIX.Properties.Resources.FormatTGazu, 0);
            this.FormatTo = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(
                GetDPByName(toVariableName), DORRENIX.Properties.Resources.FormatTOtoczenia, 0);


            // The serial number is looked up without a format, since a text value takes no unit
            // conversion.
            this.tSN = new ConfigElement<string>(this.GetDPByName("tSN"),
                DORRENIX.Properties.Resources.NrFabrPT1000, DORRENIX.Properties.Resources.NumerFabrycznyTermometruPT1000);
            this.t = new ConfigElement<float>(this.GetDPByName("t", this.FormatT), DORRENIX.Properties.Resources.TemperaturaGazu, Single.NaN);
            this.tmin = new ConfigElement<float>(this.GetDPByName("tmin", this.FormatT), DORRENIX.Properties.Resources.ZakresTemperaturyGazuMin, Single.NaN);
            this.tmax = new ConfigElement<float>(this.GetDPByName("tmax", this.FormatT), DORRENIX.Properties.Resources.ZakresTemperaturyGazuMax, Single.NaN);
            this.tamb = new ConfigElement<float>(this.GetDPByName("tamb", this.FormatTo), DORRENIX.Properties.Resources.TemperaturaOtoczenia, Single.NaN);
            this.dlt = new ConfigElement<float>(this.GetDPByName("dlt", this.FormatT), DORRENIX.Properties.Resources.DolnyLimitTemperatury, Single.NaN);
            this.glt = new ConfigElement<float>(this.GetDPByName("glt", this.FormatT), DORRENIX.Properties.Resources.GórnyLimitTemperatury, Single.NaN);
            // dlt and glt are float elements, so LimitsModel takes its float branch and applies
            // its cross-check and switch-off test to them.
            this.TLimit = new LimitsModel(this.dlt, this.glt);

            // Each statistic element looks up its data point twice. The first lookup passes the
            // format to subscribe to it; the second is plain and reads the entry's Name as the
            // label. Both return the same first match.
            this.tavg = new ConfigElement<float>(this.GetDPByName("tavg", FormatT), this.GetDPByName("tavg").Name, 0);
            this.tpeakMin = new ConfigElement<float>(this.GetDPByName("tpeakMin", FormatT), this.GetDPByName("tpeakMin").Name, 0);
            this.tpeakMax = new ConfigElement<float>(this.GetDPByName("tpeakMax", FormatT), this.GetDPByName("tpeakMax").Name, 0);
            this.tMinD = new ConfigElement<float>(this.GetDPByName("tMinD", FormatT), this.GetDPByName("tMinD").Name, 0);
            this.tMaxD = new ConfigElement<float>(this.GetDPByName("tMaxD", FormatT), this.GetDPByName("tMaxD").Name, 0);
            // The daily ambient extremes use FormatTo, unlike the gas statistics above.
            this.tambMinD = new ConfigElement<float>(this.GetDPByName("tambMinD", FormatTo), this.GetDPByName("tambMinD").Name, 0);
            this.tambMaxD = new ConfigElement<float>(this.GetDPByName("tambMaxD", FormatTo), this.GetDPByName("tambMaxD").Name, 0);
        }

        public ConfigElement<float> tavg
        {
            get;
            private set;
        }

        public ConfigElement<float> tpeakMin
        {
            get;
            private set;
        }

        public ConfigElement<float> tpeakMax
        {
            get;
            private set;
        }

        public ConfigElement<float> tMinD
        {
            get;
            private set;
        }

        public ConfigElement<float> tMaxD
        {
            get;
            private set;
        }

        public ConfigElement<float> tambMinD
        {
            get;
            private set;
        }

        public ConfigElement<float> tambMaxD
        {
            get;
            private set;
        }
        /// <summary>
        /// TLimit is not a ConfigElementBase, so ItemsToRead and ItemsToWrite skip it. Its two
        /// elements are still collected through the dlt and glt properties.
        /// </summary>
        public LimitsModel TLimit
        {
            get;
            private set;
        }
    }
}
