#region Imports

using System;
using DORRENIX.Properties;
using ObraLix;
using EvmeLix.GazModem;

#endregion

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Flow page: direction, current, min and max flow, daily extremes and HF pulse frequency.
    /// </summary>
    public class CPT04EStreamQModel26 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.Limits; }
        }

        /// <summary>
        /// qminR and qmaxR are supplied by the caller instead of being read from dp here.
        /// </summary>
        public CPT04EStreamQModel26(GMDeviceID devID, DPItem[] dp, ConfigElement<Single> qminR, ConfigElement<Single> qmaxR)
            : base(devID, dp)
        {
            QminR = qminR;
            QmaxR = qmaxR;
            // Flow direction defaults to forward.
            this.FlowDir = new ConfigElement<FlowDir>(base.GetDPByName("Flow.Dir"), base.GetDPByName("Flow.Dir").Description, Configuration.Model.CPT04E.FlowDir.FWD); 
            // Labelled with the raw name "Qm", unlike the neighbouring fields.
            this.Qm = new ConfigElement<float>(base.GetDPByName("Qm"), "Qm");
            this.QmMin = new ConfigElement<float>(base.GetDPByName("Qm.min"), base.GetDPByName("Qm.min").Description); 
            this.QmMax = new ConfigElement<float>(base.GetDPByName("Qm.max"), base.GetDPByName("Qm.max").Description); 
            // The daily min and max use resource labels, not the device's descriptions.
            this.QmMinCd = new ConfigElement<float>(base.GetDPByName("Qm.min.cd"), Resources.CPT04EStreamQModel26_CPT04EStreamQModel26_Min__przepływ_w_akt__dobie);
            this.QmMaxCd = new ConfigElement<float>(base.GetDPByName("Qm.max.cd"), Resources.CPT04EStreamQModel26_CPT04EStreamQModel26_Max__przepływ_w_akt__dobie); 
            this.fimp = new ConfigElement<float>(base.GetDPByName("fimp"), Resources.CPT04EStreamQModel26_CPT04EStreamQModel26_Częst__Imp__HF); 
        }

        public override string Name
        {
            get { return Resources.CPT04EStreamQModel26_Name_Strumień_Qm; }
        }

        public ConfigElement<FlowDir> FlowDir { get; private set; }

        public ConfigElement<float> Qm { get; private set; }

        public ConfigElement<float> QmMin { get; private set; }

        public ConfigElement<float> QmMax { get; private set; }

        public ConfigElement<float> QmMinCd { get; private set; }

        public ConfigElement<float> QmMaxCd { get; private set; }

        public ConfigElement<float> fimp { get; private set; }

        public ConfigElement<float> QminR { get; private set; }

        public ConfigElement<float> QmaxR { get; private set; }
    }
}
