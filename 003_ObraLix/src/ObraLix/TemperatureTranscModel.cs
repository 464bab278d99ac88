/*
 * Gas and ambient temperature part that also carries a gas-composition model. It picks the format
 * data-point names from the device type and version in the same way as
 * TemperatureTranscCRP03Model, then builds both formats. Each temperature element, the limit pair
 * and a substitute-temperature element are then bound to a format, so their unit models follow
 * format changes. The substitute element's data-point name depends on a later version threshold.
 */
using EvmeLix;
using EvmeLix.GazModem;
using CRP03Configurator;
using System;
using ObraLix.Modules.Configuration.Base;

namespace ObraLix
{
    public class TemperatureTranscModel : ModelConfigBase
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
        public ConfigElement<float> tm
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
        public ConfigElement<Int16> TSim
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

        public NORTEDOR03GasComponentsModel GasComposition { get; private set; }

        public TemperatureTranscModel(GMDeviceID devID, DPItem[] dp, NORTEDOR03GasComponentsModel gasCompositon)
            : base(devID, dp)
        {
            // The gas-composition model is only stored here; nothing in this constructor reads it.
            this.GasComposition = gasCompositon;
            var tempVariableName = "tmvcfg";
            var toVariableName = "tambvcfg";
            ushort ver;
            // Same name choice as the CRP-03 model: "tvcfg" for CRP-03 or NORTEDOR-03 from version 22,
            // "tovcfg" ambient for NORTEDOR-03 up to version 3.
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

            // Both formats are built before the elements that subscribe to them through
            // GetDPByName.
            this.FormatT = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(
                    GetDPByName(tempVariableName), DORRENIX.Properties.Resources.FormatTGazu, 0);
            this.FormatTo = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(
                GetDPByName(toVariableName), DORRENIX.Properties.Resources.FormatTOtoczenia, 0);


            this.tSN = new ConfigElement<string>(this.GetDPByName("tSN"), 
                DORRENIX.Properties.Resources.NrFabrPT1000, DORRENIX.Properties.Resources.NumerFabrycznyTermometruPT1000);
            this.t = new ConfigElement<float>(this.GetDPByName("t", this.FormatT), DORRENIX.Properties.Resources.TemperaturaGazu, Single.NaN);
            // The entry is fetched once and reused for its Name, which becomes the element's
            // label.
            var tmv = this.GetDPByName("tm", this.FormatT);
            this.tm = new ConfigElement<float>(tmv, tmv.Name, Single.NaN);
            this.tmin = new ConfigElement<float>(this.GetDPByName("tmin", this.FormatT), DORRENIX.Properties.Resources.ZakresTemperaturyGazuMin, Single.NaN);
            this.tmax = new ConfigElement<float>(this.GetDPByName("tmax", this.FormatT), DORRENIX.Properties.Resources.ZakresTemperaturyGazuMax, Single.NaN);
            this.tamb = new ConfigElement<float>(this.GetDPByName("tamb", this.FormatTo), DORRENIX.Properties.Resources.TemperaturaOtoczenia, Single.NaN);
            this.dlt = new ConfigElement<float>(this.GetDPByName("dlt", this.FormatT), DORRENIX.Properties.Resources.DolnyLimitTemperatury, Single.NaN);
            this.glt = new ConfigElement<float>(this.GetDPByName("glt", this.FormatT), DORRENIX.Properties.Resources.GórnyLimitTemperatury, Single.NaN);
            // dlt and glt are float elements, so the limit pair takes LimitsModel's float branch
            // and validates each against the other.
            this.TLimit = new LimitsModel(
                this.dlt, 
                this.glt);
            // The device type is upper-cased here, so the prefix matches in any case, unlike the
            // checks above. For such devices the version must parse as an int, because int.Parse
            // throws otherwise. Version "26" selects "Tzast", while "25" keeps "Tsym".
            string tSimVar = "Tsym";
            if (this.DeviceID.DeviceType.ToUpper().StartsWith("NORTEDOR-03") && 
                int.Parse(this.DeviceID.DPVersion) >= 26 )
            {
                tSimVar = "Tzast";
            }
            // TSim holds a short value, but its data point follows FormatT, so its unit model
            // tracks the gas temperature format.
            TSim = new ConfigElement<short>(this.GetDPByName(tSimVar, FormatT),
                DORRENIX.Properties.Resources.TZastępcza, 0);

        }

        /// <summary>
        /// TLimit is not a ConfigElementBase, so the reflected read and write lists skip it and
        /// collect dlt and glt directly.
        /// </summary>
        public LimitsModel TLimit
        {
            get;
            private set;
        }

    }
}
