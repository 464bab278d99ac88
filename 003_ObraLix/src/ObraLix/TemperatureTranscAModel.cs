/*
 * Ambient-temperature part that builds the ambient format element first and then looks up "tamb"
 * with it. As a result, the ambient temperature's unit model follows later changes to that format.
 */
using EvmeLix;
using EvmeLix.GazModem;
using CRP03Configurator;
using ObraLix.Modules.Configuration.Base;
using System;

namespace ObraLix
{
    public class TemperatureTranscAModel : ModelConfigBase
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
            get { return DORRENIX.Properties.Resources.tt2; }
        }

        public ConfigElement<float> tamb
        {
            get;
            private set;
        }
        public ConfigItemCRP03FormatCfg<CRP03Configurator.Formats, TemperatureUnits> FormatTo
        {
            get;
            private set;
        }

        public TemperatureTranscAModel(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            // NORTEDOR-03 devices with data-point version 3 or lower name the ambient format "tovcfg";
            // a non-numeric version keeps "tambvcfg".
            var toVariableName = "tambvcfg";
            ushort ver;
            // TryParse fails on a null or non-numeric version, and StartsWith is case-sensitive.
            // Only an exact prefix with a numeric version of 3 or lower switches the name, so "3"
            // does and "4" does not.
            if (ushort.TryParse(devID.DPVersion, out ver) && 
                devID.DeviceType.StartsWith("NORTEDOR-03") && ver <= 3)
            {
                toVariableName = "tovcfg";
            }

            // Built before tamb, whose lookup ties its units to this format.
            this.FormatTo = new ConfigItemCRP03FormatCfg<Formats, TemperatureUnits>(
                GetDPByName(toVariableName), DORRENIX.Properties.Resources.tt4, 0);
            this.tamb = new ConfigElement<float>(this.GetDPByName("tamb", this.FormatTo), DORRENIX.Properties.Resources.tt3, Single.NaN, null, null);

        }
    }
}
