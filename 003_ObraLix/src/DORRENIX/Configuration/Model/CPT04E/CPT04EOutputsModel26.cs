#region Imports

using DORRENIX.Properties;
using ObraLix;
using EvmeLix.GazModem;

#endregion


namespace DORRENIX.Configuration.Model.CPT04E
{
    /// <summary>
    /// Output page with the LF, OUT1 and OUT2 modes as typed enums, unlike the raw ushort fields on
    /// the version 20 and 25 general pages.
    /// </summary>
    public class CPT04EOutputsModel26 : ModelConfigBase
    {
        public override ImgElement Image
        {
            get { return ImgElement.Outputs; }
        }

        public CPT04EOutputsModel26(GMDeviceID devID, DPItem[] dp)
            : base(devID, dp)
        {
            LFmode = new ConfigElement<LFMode>(GetDPByName("LF.mode"), GetDPByName("LF.mode").Description);
            // Both outputs and the Namur LF/HF outputs default to OFF; LF.mode has no default.
            OUT1_mode = new ConfigElement<OUT1Mode>(GetDPByName("OUT1.mode"), GetDPByName("OUT1.mode").Description, OUT1Mode.OFF);
            OUT2_mode = new ConfigElement<OUT2Mode>(GetDPByName("OUT2.mode"), GetDPByName("OUT2.mode").Description, OUT2Mode.OFF);
            LFHF_namur_sw = new ConfigElement<LFNamurSW>(GetDPByName("LFHF.Namur.sw"), Resources.CPT04EOutputsModel26_CPT04EOutputsModel26_Aktywacja_wyjść_Namur_LF_HF, LFNamurSW.OFF, description: Resources.CPT04EOutputsModel26_CPT04EOutputsModel26_Aktywacja_wyjść_Namur_LF_HF);
            // The label comes from resources, but the description is the device's own text for the
            // parameter.
            dVm_ch_lim = new ConfigElement<float>(GetDPByName("dVm.ch.lim"), Resources.CPT04EOutputsModel26_CPT04EOutputsModel26_Limit_strażnika_gazu, description: GetDPByName("dVm.ch.lim").Description);
        }

        public override string Name
        {
            get { return Resources.WyjściaOUT; }
        }

        public ConfigElement<LFMode> LFmode { get; private set; }

        public ConfigElement<OUT1Mode> OUT1_mode { get; private set; }

        public ConfigElement<OUT2Mode> OUT2_mode { get; private set; }
        
        public ConfigElement<LFNamurSW> LFHF_namur_sw { get; private set; }

        public ConfigElement<float> dVm_ch_lim { get; private set; }
    }
}
