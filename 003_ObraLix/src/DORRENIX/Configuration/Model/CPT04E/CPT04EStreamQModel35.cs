#region Imports

using DORRENIX.Properties;
using ObraLix;
using EvmeLix.GazModem;

#endregion

namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Flow page that adds a switch for the minimum flow alarm.
    /// </summary>
    public class CPT04EStreamQModel35 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.Limits; }
        }

        /// <summary>
        /// qminR and qmaxR are supplied by the caller and exposed unchanged.
        /// </summary>
        public CPT04EStreamQModel35(GMDeviceID devID, DPItem[] dp, ConfigElement<float> qminR, ConfigElement<float> qmaxR)
            : base(devID, dp)
        {
            QminR = qminR;
            QmaxR = qmaxR;
            this.FlowDir = new ConfigElement<FlowDir>(base.GetDPByName("Flow.Dir"), base.GetDPByName("Flow.Dir").Description, Configuration.Model.CPT04E.FlowDir.FWD);
            // Every label here comes from the device's parameter Description.
            this.Qm = new ConfigElement<float>(base.GetDPByName("Qm"), base.GetDPByName("Qm").Description);
            this.QmMin = new ConfigElement<float>(base.GetDPByName("Qm.min"), base.GetDPByName("Qm.min").Description);
            this.QmMax = new ConfigElement<float>(base.GetDPByName("Qm.max"), base.GetDPByName("Qm.max").Description);
            this.QmMinCd = new ConfigElement<float>(base.GetDPByName("Qm.min.cd"), base.GetDPByName("Qm.min.cd").Description);
            this.QmMaxCd = new ConfigElement<float>(base.GetDPByName("Qm.max.cd"), base.GetDPByName("Qm.max.cd").Description);
            this.fimp = new ConfigElement<float>(base.GetDPByName("fimp"), base.GetDPByName("fimp").Description);
            // No default is given, so the alarm switch starts from whatever ConfigElement uses
            // when none is supplied.
            this.QmMinAlarmSw = new ConfigElement<bool>(base.GetDPByName("Qm.Min.Alarm.Sw"), base.GetDPByName("Qm.Min.Alarm.Sw").Description);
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

        public ConfigElement<bool> QmMinAlarmSw { get; private set; }
    }
}
